// Stand-in for the device's app storage (Xamarin.Forms' IIsolatedStorageFile, used by UriImageSource's cache): a folder under the user's data folder.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace AndroidHost
{
	/// <summary>
	/// Files live in a folder under the user's local application data rather than in .NET isolated
	/// storage as Xamarin.Forms uses on Android, and opening a file first creates its parent
	/// folders.
	/// </summary>
	public sealed class IsolatedStore : IIsolatedStorageFile
	{
		static readonly string Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "calletia", "store");

		static string Full(string path) => Path.Combine(Root, path ?? "");

		public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }

		public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

		public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

		public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
			return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
		}
	}
}
