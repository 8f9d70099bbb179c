/*
 * Callbacks for redeeming a code, either directly or from a URL. Success handlers get the code and
 * the Offer; failure handlers get the code, a FailReason and the error details.
 */
namespace Batch
{
    public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
    public delegate void RedeemCodeSuccessHandler(string code, Offer offer);
    public delegate void RedeemURLCodeFoundHandler(string code);
    public delegate void RedeemURLFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
    public delegate void RedeemURLSuccessHandler(string code, Offer offer);
}
