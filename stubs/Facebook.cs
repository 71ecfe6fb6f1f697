// Stand-in for Facebook's SDK (Facebook.Unity): only the share result that
// SocialMediaShare.ShareCallback reads.
namespace Facebook.Unity
{
	public interface IShareResult
	{
		bool Cancelled { get; }
		string Error { get; }
		string PostId { get; }
	}
}
