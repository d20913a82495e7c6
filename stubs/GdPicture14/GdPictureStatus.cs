// Stand-in for GdPicture14's GdPictureStatus: the result of every imaging call.
namespace GdPicture14
{
	public enum GdPictureStatus
	{
		OK = 0,
		GenericError = 1,
		InvalidParameter = 2,
		FileNotFound = 10,
		NotImplemented = 6
	}
}
