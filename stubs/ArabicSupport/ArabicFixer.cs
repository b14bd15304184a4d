// Stand-in for the Arabic text plugin: Arabic letters become their joined presentation forms (U+FE70–FEFF) and each line is put in left-to-right display order.
using System.Collections.Generic;

namespace ArabicSupport
{
	public class ArabicFixer
	{
		// Letters U+0621–U+063A and U+0641–U+064A take, in this order, consecutive presentation forms
		// from U+FE80: isolated, final, initial, medial. Hamza has the isolated form only; the letters
		// below do not join to the next letter and have the isolated and final forms only.
		const string NeSpajajuDalje = "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649";
		// Alef with madda, hamza above, hamza below, plain: after lam they give U+FEF5, FEF7, FEF9, FEFB.
		const string Alefi = "\u0622\u0623\u0625\u0627";
		const char Tatvil = '\u0640';
		const string Zagrade = "()[]{}<>";
		static Dictionary<char, int> izolovan = new Dictionary<char, int>();

		static ArabicFixer()
		{
			int oblik = 0xFE80;
			for (char c = '\u0621'; c <= '\u064A'; c++)
			{
				if (c <= '\u063A' || c >= '\u0641')
				{
					izolovan[c] = oblik;
					oblik += BrojOblika(c);
				}
			}
		}

		static int BrojOblika(char c)
		{
			return c == '\u0621' ? 1 : NeSpajaDalje(c) ? 2 : 4;
		}

		static bool NeSpajaDalje(char c)
		{
			return NeSpajajuDalje.IndexOf(c) >= 0;
		}

		static bool SpajaSeSaSledecim(char c)
		{
			return c == Tatvil || (izolovan.ContainsKey(c) && BrojOblika(c) == 4);
		}

		static bool SpajaSeSaPrethodnim(char c)
		{
			return c == Tatvil || (izolovan.ContainsKey(c) && BrojOblika(c) > 1);
		}

		// Harakat and the superscript alef sit on a letter and do not break the joining.
		static bool Znak(char c)
		{
			return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
		}

		static bool Arapski(char c)
		{
			return (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
		}

		static bool SlevaNadesno(char c)
		{
			return char.IsDigit(c) || (char.IsLetter(c) && !Arapski(c));
		}

		/// <summary>
		/// Index of the nearest letter from i in direction korak, skipping marks; -1 past the end.
		/// </summary>
		static int Sused(string s, int i, int korak)
		{
			for (i += korak; i >= 0 && i < s.Length; i += korak)
			{
				if (!Znak(s[i]))
				{
					return i;
				}
			}
			return -1;
		}

		public static string Fix(string str)
		{
			string[] redovi = str.Split('\n');
			for (int r = 0; r < redovi.Length; r++)
			{
				redovi[r] = PopraviRed(redovi[r]);
			}
			return string.Join("\n", redovi);
		}

		static string PopraviRed(string s)
		{
			// Units in logical order: a shaped letter or other character with its marks.
			List<string> jedinice = new List<string>();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (Znak(c) && jedinice.Count > 0)
				{
					jedinice[jedinice.Count - 1] += c;
					continue;
				}
				if (!izolovan.ContainsKey(c))
				{
					jedinice.Add(c.ToString());
					continue;
				}
				int pre = Sused(s, i, -1);
				int posle = Sused(s, i, 1);
				bool saPrethodnim = pre >= 0 && SpajaSeSaPrethodnim(c) && SpajaSeSaSledecim(s[pre]);
				bool saSledecim = posle >= 0 && SpajaSeSaSledecim(c) && SpajaSeSaPrethodnim(s[posle]);
				if (c == '\u0644' && posle >= 0 && Alefi.IndexOf(s[posle]) >= 0)
				{
					jedinice.Add(((char)(0xFEF5 + 2 * Alefi.IndexOf(s[posle]) + (saPrethodnim ? 1 : 0))).ToString());
					i = posle;
					continue;
				}
				int oblik = BrojOblika(c) == 1 ? 0 : (saPrethodnim ? 1 : 0) + (saSledecim ? 2 : 0);
				jedinice.Add(((char)(izolovan[c] + oblik)).ToString());
			}

			// Display order: everything reversed, then each run of left-to-right text (from its first
			// to its last Latin letter or digit, with no Arabic inside) turned back; brackets outside
			// those runs are mirrored.
			jedinice.Reverse();
			for (int i = 0; i < jedinice.Count; i++)
			{
				if (SlevaNadesno(jedinice[i][0]))
				{
					int kraj = i;
					for (int k = i; k < jedinice.Count && !Arapski(jedinice[k][0]); k++)
					{
						if (SlevaNadesno(jedinice[k][0]))
						{
							kraj = k;
						}
					}
					jedinice.Reverse(i, kraj - i + 1);
					i = kraj;
				}
				else if (Zagrade.IndexOf(jedinice[i][0]) >= 0)
				{
					jedinice[i] = Zagrade[Zagrade.IndexOf(jedinice[i][0]) ^ 1].ToString();
				}
			}
			return string.Concat(jedinice);
		}
	}
}
