// Stand-in for the games-service plugin's saved games: each game is <name>.bin (data), <name>.txt (description, played time) and <name>.png (cover) in persistentDataPath/SavedGames.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1 }

	public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2 }

	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public interface ISavedGameMetadata
	{
		string Filename { get; }
		string Description { get; }
		string CoverImageURL { get; }
		TimeSpan TotalTimePlayed { get; }
		DateTime LastModifiedTimestamp { get; }
	}

	/// <summary>
	/// Null members are left as they are by CommitUpdate.
	/// </summary>
	public class SavedGameMetadataUpdate
	{
		public string UpdatedDescription { get; private set; }
		public byte[] UpdatedPngCoverImage { get; private set; }
		public TimeSpan? UpdatedPlayedTime { get; private set; }

		public class Builder
		{
			SavedGameMetadataUpdate izmena = new SavedGameMetadataUpdate();

			public Builder WithUpdatedDescription(string description)
			{
				izmena.UpdatedDescription = description;
				return this;
			}

			public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage)
			{
				izmena.UpdatedPngCoverImage = newPngCoverImage;
				return this;
			}

			public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
			{
				izmena.UpdatedPlayedTime = newPlayedTime;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return izmena;
			}
		}
	}

	/// <summary>
	/// Only one copy of each game exists, so there are no conflicts and the data source does not
	/// matter. Callbacks answer at once.
	/// </summary>
	public class SavedGameClient
	{
		class Metapodaci : ISavedGameMetadata
		{
			public string Filename { get; set; }
			public string Description { get; set; }
			public string CoverImageURL { get; set; }
			public TimeSpan TotalTimePlayed { get; set; }
			public DateTime LastModifiedTimestamp { get; set; }

			public override string ToString()
			{
				return Filename + " (" + Description + ", played " + TotalTimePlayed + ", modified " + LastModifiedTimestamp + ")";
			}
		}

		static string Folder
		{
			get { return Path.Combine(Application.persistentDataPath, "SavedGames"); }
		}

		static string Putanja(string ime, string nastavak)
		{
			return Path.Combine(Folder, ime + nastavak);
		}

		/// <summary>
		/// A game never committed has an empty description and no data.
		/// </summary>
		static Metapodaci Procitaj(string ime)
		{
			Metapodaci igra = new Metapodaci { Filename = ime, Description = string.Empty, LastModifiedTimestamp = File.GetLastWriteTime(Putanja(ime, ".bin")) };
			if (File.Exists(Putanja(ime, ".txt")))
			{
				string[] redovi = File.ReadAllLines(Putanja(ime, ".txt"));
				igra.Description = redovi[0];
				igra.TotalTimePlayed = TimeSpan.Parse(redovi[1]);
			}
			if (File.Exists(Putanja(ime, ".png")))
			{
				igra.CoverImageURL = Putanja(ime, ".png");
			}
			return igra;
		}

		static List<ISavedGameMetadata> Sve()
		{
			List<ISavedGameMetadata> igre = new List<ISavedGameMetadata>();
			if (Directory.Exists(Folder))
			{
				foreach (string fajl in Directory.GetFiles(Folder, "*.bin"))
				{
					igre.Add(Procitaj(Path.GetFileNameWithoutExtension(fajl)));
				}
			}
			return igre;
		}

		public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
		{
			callback(SavedGameRequestStatus.Success, Sve());
		}

		/// <summary>
		/// No UI: where it may create one, the player takes a new slot (no name yet); else the most recently
		/// modified game is selected, and with none the player backs out.
		/// </summary>
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			List<ISavedGameMetadata> igre = Sve();
			igre.Sort((a, b) => b.LastModifiedTimestamp.CompareTo(a.LastModifiedTimestamp));
			Debug.Log("PlayGames \"" + uiTitle + "\": " + igre.Count + " saved games");
			if (showCreateSaveUI)
			{
				callback(SelectUIStatus.SavedGameSelected, new Metapodaci { Filename = string.Empty, Description = string.Empty });
			}
			else if (igre.Count > 0)
			{
				callback(SelectUIStatus.SavedGameSelected, igre[0]);
			}
			else
			{
				callback(SelectUIStatus.UserClosedUI, null);
			}
		}

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			callback(SavedGameRequestStatus.Success, Procitaj(filename));
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			string ime = metadata.Filename;
			Directory.CreateDirectory(Folder);
			File.WriteAllBytes(Putanja(ime, ".bin"), updatedBinaryData);
			File.WriteAllLines(Putanja(ime, ".txt"), new string[] {
				updateForMetadata.UpdatedDescription ?? metadata.Description,
				(updateForMetadata.UpdatedPlayedTime ?? metadata.TotalTimePlayed).ToString() });
			if (updateForMetadata.UpdatedPngCoverImage != null)
			{
				File.WriteAllBytes(Putanja(ime, ".png"), updateForMetadata.UpdatedPngCoverImage);
			}
			Debug.Log("PlayGames saved game " + ime + " written, " + updatedBinaryData.Length + " bytes");
			callback(SavedGameRequestStatus.Success, Procitaj(ime));
		}

		/// <summary>
		/// A game with no data yet gives null.
		/// </summary>
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			string fajl = Putanja(metadata.Filename, ".bin");
			completedCallback(SavedGameRequestStatus.Success, File.Exists(fajl) ? File.ReadAllBytes(fajl) : null);
		}
	}
}
