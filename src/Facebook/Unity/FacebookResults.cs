/*
 * Result interfaces for Facebook calls. IResult gives the error text, a cancelled flag, the raw
 * result string and a parsed dictionary. Each sub-interface adds the fields of one kind of call,
 * such as the login access token, app link URLs and extras, app request ids and recipients, a
 * group id, a graph result list or a shared post id. The internal interface also carries a
 * callback id.
 */
namespace Facebook.Unity
{
    using System.Collections.Generic;

    public interface IAppLinkResult : IResult
    {
        string Url { get; }

        string TargetUrl { get; }

        string Ref { get; }

        IDictionary<string, object> Extras { get; }
    }

    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }

        IEnumerable<string> To { get; }
    }

    public interface IGroupCreateResult : IResult
    {
        string GroupId { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult
    {
        IList<object> ResultList { get; }
    }

    public interface IResult
    {
        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }

        bool Cancelled { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    internal interface IInternalResult : IResult
    {
        string CallbackId { get; }
    }
}
