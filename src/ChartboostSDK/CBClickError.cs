/*
 * Lists four ways an ad click can fail: an invalid or unrecognized URI, an age-gate failure, or an
 * internal error.
 */
namespace ChartboostSDK
{
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
