/*
 * Batch failure reasons, passed to the handlers for failed redeems and failed restores.
 */
namespace Batch
{
	public enum FailReason 
	{
		NETWORK_ERROR,			
		INVALID_API_KEY,	
		DEACTIVATED_API_KEY,	
		INVALID_CODE,			
		UNEXPECTED_ERROR,
		MISMATCH_CONDITIONS		
	}
}
