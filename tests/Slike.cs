// Scene 1, photos and recording: taking a photo, browsing and deleting, sharing with the frame, the record button.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests for the photo screen. The Igra constructor starts each test in its own temporary save
/// folder, so the gallery holds only the files a test writes there plus the photos the program
/// saves.
/// </summary>
public class Slike : Igra
{
	string Fascikla { get { return Path.Combine(folder, "My Gu"); } }
	/// <summary>
	/// Looked up on each use, so after a scene load or resume it reaches the current screen object.
	/// GameObject.Find finds only active objects, so this fails while the photo holder is inactive.
	/// </summary>
	ZadnjiEkranSkripta Ekran { get { return GameObject.Find("Slikanje_Holder").transform.GetChild(0).GetComponent<ZadnjiEkranSkripta>(); } }
	/// <summary>The width of the photo on the visible board tells which file it is.</summary>
	int Prikazana { get { return Ekran.mat_slike.mainTexture.width; } }
	/// <summary>The living room's title board, which photo mode hides.</summary>
	static bool Tabla() { return GameObject.Find("Dnevna_Soba").transform.GetChild(1).GetChild(0).gameObject.activeSelf; }

	/// <summary>A photo taken earlier, as a PNG of the given width.</summary>
	void Stara(string ime, int sirina)
	{
		// The gallery folder may not exist before the program saves its first photo, and
		// CreateDirectory does nothing if it already exists.
		Directory.CreateDirectory(Fascikla);
		// Only the width matters: it marks the file, and Prikazana reads it back from the board.
		File.WriteAllBytes(Path.Combine(Fascikla, ime), new Texture2D(sirina, 20).EncodeToPNG());
	}
	/// <summary>The widths of the gallery photos in the order the code lists them (the folder's, names with "Photo0").</summary>
	int[] Redom()
	{
		// The test compares against Directory.GetFiles order because the screen is expected to
		// follow the folder's order. LoadImage resizes the 2x2 texture to the PNG's real size, and
		// names without "Photo0", such as a share composite, are left out.
		return Directory.GetFiles(Fascikla).Where(f => f.Contains("Photo0")).Select(f => { Texture2D t = new Texture2D(2, 2); t.LoadImage(File.ReadAllBytes(f)); return t.width; }).ToArray();
	}
	/// <summary>
	/// The one-second wait lets the screen save and show the photo before the next assertion.
	/// </summary>
	void Slikaj() { Linija("click dugme_slikaj"); Linija("wait 1"); }
	void Klik(string dugme) { Linija("click " + dugme); Linija("wait 1"); }

	[Fact]
	public void SlikanjeSkrivaInterfejsCuvaSlikuIPrikazujeJe()
	{
		DoLjubimca();
		// There is no wait yet, so these asserts see the interface hidden before the photo is
		// saved.
		Linija("click dugme_slikaj");
		Assert.False(Aktivan("Interfejs") || Aktivan("Bottom_Interfejs") || Aktivan("dugme_close") || Aktivan("dugme_delete"));
		Assert.False(Tabla());
		Linija("wait 1");
		// Single holds only because the folder started empty, so the new photo is the only file.
		string slika = Directory.GetFiles(Fascikla).Single();
		Assert.Matches(@"/Photo0\d{8}[A-Za-z]+\d{4}\.igo$", slika);
		Assert.Contains("OsveziGaleriju(\"" + slika + "\")", AndroidJavaObject.Pozivi);
		Assert.Equal(Screen.width, Prikazana);
		// Checked to 3 decimals. For a 1080x1920 screen the scale is 6 * 1080 / 1920 = 3.375.
		Assert.Equal(6f * Screen.width / Screen.height, GameObject.Find("slika").transform.localScale.x, 3);
		Assert.True(Aktivan("dugme_close") && Aktivan("dugme_delete"));
		// No native message reported an installed app, so every share button stays hidden.
		Assert.False(Aktivan("dugme_share") || Aktivan("dugme_share_twit") || Aktivan("dugme_share_insta"));
		Klik("dugme_close");
		Assert.False(Aktivan("ZadnjiEkranSkripta"));
		Assert.True(Aktivan("Interfejs") && Aktivan("Bottom_Interfejs") && Tabla());
		Slikaj();
		// The back key closes the screen the same way the close button does.
		Linija("back");
		Assert.False(Aktivan("ZadnjiEkranSkripta"));
		Assert.True(Aktivan("Interfejs"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SledecaIBrisanjeIduKrozSlike()
	{
		Stara("Photo0a.igo", 10);
		DoLjubimca();
		Slikaj();
		// The photo of width 10 written before loading comes after the new photo, so next shows
		// it. Deleting it then returns to the new photo.
		Klik("dugme_sledeca_slika");
		Assert.Equal(10, Prikazana);
		Klik("dugme_delete");
		Assert.False(File.Exists(Path.Combine(Fascikla, "Photo0a.igo")));
		Assert.Equal(Screen.width, Prikazana);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void ListaIdeRedomFascikleBezKompozitaINovaJeZadnjaSaKruznimPrelazom()
	{
		Stara("Photo0a.igo", 10);
		Stara("Photo0b.igo", 11);
		Stara("2020-01-01-000000.igo", 13);
		DoLjubimca();
		int[] stare = Redom();
		Slikaj();
		// The list is [stare[0], stare[1], new]. The new photo shows first, next wraps to
		// stare[0], previous returns to new, previous reaches stare[1], and two nexts pass new to
		// reach stare[0].
		Assert.Equal(Screen.width, Prikazana);
		Klik("dugme_sledeca_slika");
		Assert.Equal(stare[0], Prikazana);
		Klik("dugme_prethodna_slika");
		Assert.Equal(Screen.width, Prikazana);
		Klik("dugme_prethodna_slika");
		Assert.Equal(stare[1], Prikazana);
		Klik("dugme_sledeca_slika");
		Klik("dugme_sledeca_slika");
		Assert.Equal(stare[0], Prikazana);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void BrisanjePrelaziNaPrethodnuAZadnjaZatvaraEkran()
	{
		Stara("Photo0a.igo", 10);
		Stara("Photo0b.igo", 11);
		DoLjubimca();
		int[] stare = Redom();
		Slikaj();
		// With [s0, s1, new], deleting s0 moves back and wraps to new. Deleting new moves to s1,
		// next stays on s1 because it is the only photo, and deleting it closes the screen.
		Klik("dugme_sledeca_slika");
		Klik("dugme_delete");
		Assert.Equal(Screen.width, Prikazana);
		Klik("dugme_delete");
		Assert.Equal(stare[1], Prikazana);
		Klik("dugme_sledeca_slika");
		Assert.Equal(stare[1], Prikazana);
		Assert.Single(Directory.GetFiles(Fascikla));
		Klik("dugme_delete");
		Assert.Empty(Directory.GetFiles(Fascikla));
		Assert.False(Aktivan("ZadnjiEkranSkripta"));
		Assert.True(Aktivan("Interfejs") && Aktivan("Bottom_Interfejs") && Tabla());
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PosleNastavkaVidljivaTablaPrikazujeZadnjuSlikuListe()
	{
		Stara("Photo0a.igo", 10);
		Stara("Photo0b.igo", 11);
		DoLjubimca();
		Slikaj();
		Klik("dugme_sledeca_slika");
		Linija("pause");
		Linija("resume");
		// After resume the board shows the last listed photo, not the one browsed to.
		Assert.Equal(Redom().Last(), Prikazana);
		// Scale follows the shown photo's own shape. For an 11x20 photo it is 6 * 11 / 20 = 3.3.
		Assert.Equal(6f * Prikazana / Ekran.mat_slike.mainTexture.height, GameObject.Find("slika").transform.localScale.x, 3);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void NastavakBezIjedneSlikeZatvaraEkran()
	{
		DoLjubimca();
		Slikaj();
		Linija("pause");
		// The files are removed while paused, so resume finds an empty gallery.
		foreach (string f in Directory.GetFiles(Fascikla)) File.Delete(f);
		Linija("resume");
		Assert.False(Aktivan("ZadnjiEkranSkripta"));
		Assert.True(Aktivan("Interfejs") && Aktivan("Bottom_Interfejs"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Theory]
	[InlineData("ImaFacebookApp", "dugme_share", "Share_Photo_FB(\"", "\")", "Facebook")]
	[InlineData("ImaTwitterApp", "dugme_share_twit", "Share_Photo_Twit(\"", "\", 0)", "Twitter")]
	[InlineData("ImaInstagramApp", "dugme_share_insta", "Share_Photo_Insta(\"", "\")", "Instagram")]
	public void DeljenjePredajeKompozitInstaliranojAplikaciji(string poruka, string dugme, string poziv, string kraj, string ime)
	{
		DoLjubimca();
		// This native message tells the program the app is installed. The "x" is only its
		// argument.
		Linija("native Komunikacija " + poruka + " x");
		Slikaj();
		// Exactly the delete button and this test's share button are active, in that order.
		Assert.Equal(new[] { "dugme_delete", dugme }, Ekran.dugmici.Where(d => d.gameObject.activeSelf).Select(d => d.name));
		Klik(dugme);
		string kompozit = Directory.GetFiles(Fascikla).Single(f => !f.Contains("Photo0"));
		Assert.Contains(poziv + kompozit + kraj, AndroidJavaObject.Pozivi);
		Assert.Contains("Facebook_Event(\"SHARE IMAGE - " + ime + "\")", AndroidJavaObject.Pozivi);
		Texture2D png = new Texture2D(2, 2);
		Assert.True(png.LoadImage(File.ReadAllBytes(kompozit)));
		Assert.Equal(Screen.width, png.width);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void KompozitJeOkvirRazvucenNaSirinuEkranaPrekoDnaSlike()
	{
		DoLjubimca();
		Linija("native Komunikacija ImaFacebookApp x");
		Slikaj();
		// The frame: left column opaque red, right column clear.
		Texture2D okvir = new Texture2D(2, 2);
		okvir.SetPixels(new[] { Color.red, Color.clear, Color.red, Color.clear });
		// Swaps in a 2x2 frame whose left column is opaque and right column is clear, so each side
		// can be sampled.
		Ekran.predefinisanaTekstura = okvir;
		Klik("dugme_share");
		// The frame is resized in place to a square whose side is the screen width.
		Assert.Equal(Screen.width, okvir.width);
		Assert.Equal(Screen.width, okvir.height);
		Texture2D k = new Texture2D(2, 2);
		k.LoadImage(File.ReadAllBytes(Directory.GetFiles(Fascikla).Single(f => !f.Contains("Photo0"))));
		Assert.Equal(new Vector2(Screen.width, Screen.height), new Vector2(k.width, k.height));
		// The composite fills the screen, and the frame covers only rows 0 to width-1. The left
		// pixels there are red, while the clear right pixel shows the photo. Row width and above
		// lie outside the frame and read black.
		Color32 dole_levo = k.GetPixel(0, 0), dole_desno = k.GetPixel(Screen.width - 1, 0), vrh_okvira = k.GetPixel(0, Screen.width - 1);
		Color32 iznad = k.GetPixel(0, Screen.width), gore = k.GetPixel(Screen.width - 1, Screen.height - 1);
		Assert.Equal(new Color32(255, 0, 0, 255), dole_levo);
		Assert.Equal(new Color32(255, 0, 0, 255), vrh_okvira);
		Assert.Equal(new Color32(76, 76, 76, 255), dole_desno);
		Assert.Equal(new Color32(0, 0, 0, 255), iznad);
		Assert.Equal(new Color32(0, 0, 0, 255), gore);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SkrivenoDugmeZaDeljenjeSePojavljujeKadSeAplikacijaNadje()
	{
		DoLjubimca();
		Slikaj();
		Assert.False(Aktivan("dugme_share_twit"));
		Linija("native Komunikacija ImaTwitterApp x");
		// The app appears after the screen opened, and only the pause and resume round makes the
		// button show.
		Linija("pause");
		Linija("resume");
		Assert.True(Aktivan("dugme_share_twit"));
		// With two buttons active they sit symmetrically at -1.2 and +1.2.
		Assert.Equal(new Vector3(-1.2f, -4, 0), GameObject.Find("dugme_delete").transform.localPosition);
		Assert.Equal(new Vector3(1.2f, -4, 0), GameObject.Find("dugme_share_twit").transform.localPosition);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SnimanjeMenjaStanjeDugmetaIPamtiGaPrekoScene()
	{
		DoLjubimca();
		Animator ikonica = GameObject.Find("KamcordKontrola").GetComponent<KamcordKontrola>().recordIco;
		Linija("click dugme_kamcord");
		Assert.True(KamcordKontrola.snimaSe);
		Assert.True(ikonica.GetBool("snima"));
		// snimaSe is static, so the recording state survives the scene load, and the new control's
		// icon must pick it up.
		Application.LoadLevel(1);
		Linija("wait 0.1");
		ikonica = GameObject.Find("KamcordKontrola").GetComponent<KamcordKontrola>().recordIco;
		Assert.True(ikonica.GetBool("snima"));
		// Counting first limits the check to calls made by stopping the recording.
		int pre = AndroidJavaObject.Pozivi.Count;
		Linija("click dugme_kamcord");
		Assert.False(KamcordKontrola.snimaSe);
		Assert.False(ikonica.GetBool("snima"));
		Assert.Contains("ZabraniChathead()", AndroidJavaObject.Pozivi.Skip(pre));
		Assert.Empty(Engine.Izuzeci);
	}
}
