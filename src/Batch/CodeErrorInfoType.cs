/*
 * Kinds of redeem-code error in the Batch namespace, covering the offer's state, unmet conditions,
 * user targeting and server failures.
 */
namespace Batch
{
	public enum CodeErrorInfoType 
	{
		OFFER_PAUSED,
		OFFER_ALREADY_ACQUIRED,	
		ALREADY_CONSUMED,		
		OFFER_CAPPED,	
		OFFER_EXPIRED,			
		UNKNOWN_CODE,			
		MISSING_CONDITIONS,		
		OFFER_UNSUPPORTED,		
		OFFER_NOT_STARTED,
		USER_NOT_TARGETED,
		SERVER_ERROR		
	}
}
