/*
 * Mobile-only Facebook interface that adds a share dialog mode, app invites built from link and
 * preview image URLs, and fetching of deferred app links.
 */
namespace Facebook.Unity.Mobile
{
    internal interface IMobileFacebook : IFacebook
    {
        ShareDialogMode ShareDialogMode { get; set; }

        void AppInvite(
            System.Uri appLinkUrl,
            System.Uri previewImageUrl,
            FacebookDelegate<IAppInviteResult> callback);

        void FetchDeferredAppLink(FacebookDelegate<IAppLinkResult> callback);
    }
}
