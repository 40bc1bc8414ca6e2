using System.IO;
using UnityEngine;

namespace Skeleton
{
	/// <summary>
	/// Bundled StreamingAssets files are copied to persistentDataPath/Downloads and recorded there
	/// as version "0".
	/// </summary>
	public static class StreamingAssetManager
	{
		#region Public - Methods
		/// <summary>
		/// Returns the path to a streaming ASSET file
		/// </summary>
		/// <param name="fileName">The name of the streaming ASSET file</param>
		public static string GetStreamingAssetPath(string fileName)
		{
			// Creates the Downloads folder as a side effect, even when the method returns null.
			string downloadsDirectoryPath = Main.GetPersistentDataPath() + "/Downloads";

			// Create download directory if it doesn't exists
			if (!Directory.Exists(downloadsDirectoryPath))
			{
				Directory.CreateDirectory(downloadsDirectoryPath);
			}

			// Downloaded asset exists?
			string filepath = downloadsDirectoryPath +  "/" + fileName;
			// A copy in Downloads always wins over the bundled file.
			if (!File.Exists(filepath))
			{
				// Downloaded asset version is newer than base asset version?
				string baseFileVersion = FileVersions.GetFileVersion(fileName);
				// If a version newer than the bundled "0" is recorded but its file is missing,
				// null is returned and the bundled file is not used.
				if (Main.IsNewerVersion(baseFileVersion, "0") == true)
				{
					return null;
				}

				filepath = Path.Combine(Application.streamingAssetsPath, fileName);

				// A plain local path, as on iOS and desktop, is read as it is.
				if (filepath.Contains("file:///") == false && Path.IsPathRooted(filepath) == false)
				{
					return null;
				}

				// On Android the file sits inside the APK, where File.Exists cannot see it, so the
				// check is skipped there.
				if (Application.platform != RuntimePlatform.Android && !File.Exists(filepath))
				{
					return null;
				}

				return filepath;
			}
			else
			{
				return filepath;
			}
		}


		/// <summary>
		/// Saves the text of a streaming ASSET
		/// </summary>
		/// <param name="_filePath">The path of the streaming ASSET</param>
		/// <param name="_fileName">The name of the streaming ASSET</param>
		public static void SaveTextAndReturnContents(string _filePath, string _fileName, out string[] _text)
		{
			_text = null;

			if (_filePath.Contains("file:///"))
			{
				WWW www = new WWW (_filePath);

				// Spins on the calling thread until the read ends, holding up the frame.
				while (!www.isDone) {}

				// Splitting on '\n' keeps any '\r' from CRLF files at the end of each line.
				_text = www.text.Split('\n');

				www.Dispose();

				// Split always yields at least one element, so even an empty file is written, as
				// one empty line.
				if (_text.Length > 0)
				{
					File.WriteAllLines(Main.GetPersistentDataPath() + "/Downloads/" + _fileName, _text);
					// Version "0" marks the bundled baseline that GetStreamingAssetPath compares
					// against.
					FileVersions.AddFileVersion(_fileName, "0");
				}
			}
			else if (_filePath.StartsWith(Application.streamingAssetsPath))
			{
				_text = File.ReadAllLines(_filePath);
				File.WriteAllLines(Main.GetPersistentDataPath() + "/Downloads/" + _fileName, _text);
				FileVersions.AddFileVersion(_fileName, "0");
			}
			else
			{
				// Any other path, such as an existing Downloads copy, is only read, never copied
				// or versioned.
				_text = File.ReadAllLines(_filePath);
			}
		}


		/// <summary>
		/// Saves the bytes of a streaming ASSET
		/// </summary>
		/// <param name="_filePath">The path of the streaming ASSET</param>
		/// <param name="_fileName">The name of the streaming ASSET</param>
		public static void SaveBytesAndReturnContents(string _filePath, string _fileName, out byte[] _data)
		{
			_data = null;

			if (_filePath.Contains("file:///"))
			{
				WWW www = new WWW(_filePath);

				while (!www.isDone) {}

				_data = www.bytes;
				www.Dispose();

				if (_data.Length > 0)
				{
					string filePath = Main.GetPersistentDataPath() + "/Downloads/" + _fileName;
					File.WriteAllBytes(filePath, _data);
					FileVersions.AddFileVersion(_fileName, "0");
				}
			}
			else if (_filePath.StartsWith(Application.streamingAssetsPath))
			{
				_data = File.ReadAllBytes(_filePath);
				string filePath = Main.GetPersistentDataPath() + "/Downloads/" + _fileName;
				File.WriteAllBytes(filePath, _data);
				FileVersions.AddFileVersion(_fileName, "0");
			}
			else
			{
				_data = File.ReadAllBytes(_filePath);
			}
		}


		/// <summary>
		/// Saves the text of a streaming ASSET and returns the new path for it
		/// </summary>
		/// <param name="_filePath">The path of the streaming ASSET</param>
		/// <param name="_fileName">The name of the streaming ASSET</param>
		/// <param name="_newPath">The new path for the streaming ASSET</param>
		public static void SaveTextAndReturnPath(string _filePath, string _fileName, out string _newPath)
		{
			string[] text = null;

			if (_filePath.Contains("file:///"))
			{
				WWW www = new WWW(_filePath);

				while (!www.isDone) {}
				text = www.text.Split('\n');
				www.Dispose();

				if (text.Length > 0)
				{
					File.WriteAllLines(Main.GetPersistentDataPath() + "/Downloads/" + _fileName, text);
					FileVersions.AddFileVersion(_fileName, "0");
				}
			}
			else if (_filePath.StartsWith(Application.streamingAssetsPath))
			{
				text = File.ReadAllLines(_filePath);
				File.WriteAllLines(Main.GetPersistentDataPath() + "/Downloads/" + _fileName, text);
				FileVersions.AddFileVersion(_fileName, "0");
			}
			else
			{
				text = File.ReadAllLines(_filePath);
			}

			// Always the Downloads path for _fileName, whichever branch ran.
			_newPath = Main.GetPersistentDataPath() + "/Downloads/" + _fileName;
		}


		/// <summary>
		/// Saves the bytes of a streaming ASSET and returns the new path for it
		/// </summary>
		/// <param name="_filePath">The path of the streaming ASSET</param>
		/// <param name="_fileName">The name of the streaming ASSET</param>
		/// <param name="_newPath">The new path for the streaming ASSET</param>
		public static void SaveBytesAndReturnPath(string _filePath, string _fileName, out string _newPath)
		{
			// Stays null when the read returns zero bytes, since nothing is written then.
			_newPath = null;
			
			if (_filePath.Contains("file:///"))
			{
				WWW www = new WWW(_filePath);

				while (!www.isDone) {}

				byte[] data = www.bytes;
				www.Dispose();

				if (data.Length > 0)
				{
					_newPath = Main.GetPersistentDataPath() + "/Downloads/" + _fileName;
					File.WriteAllBytes(_newPath, data);
					FileVersions.AddFileVersion(_fileName, "0");
				}
			}
			else if (_filePath.StartsWith(Application.streamingAssetsPath))
			{
				byte[] data = File.ReadAllBytes(_filePath);
				_newPath = Main.GetPersistentDataPath() + "/Downloads/" + _fileName;
				File.WriteAllBytes(_newPath, data);
				FileVersions.AddFileVersion(_fileName, "0");
			}
			else
			{
				// Assumes the file is already in Downloads; nothing is read or checked.
				_newPath = Main.GetPersistentDataPath() + "/Downloads/" + _fileName;
			}
		}
		#endregion
	}
}
