/*
 * Callback that receives a Batch offer which was redeemed automatically.
 */
namespace Batch
{
    public delegate void RedeemAutomaticOfferHandler(Offer offer);
}
