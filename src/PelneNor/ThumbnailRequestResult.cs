/*
 * Defines three thumbnail request results: found on RAM, found on disk, or pending a server
 * request.
 */
namespace PelneNor
{
	public enum ThumbnailRequestResult
	{
		foundOnRam,
		foundOnDisk,
		pendingServerRequest
	}
}
