// Stand-in for the Batch SDK's offer types (Offer, Feature, CodeErrorInfo): plain data; the rest of the SDK's types are in src/Batch.
using System.Collections.Generic;

namespace Batch
{
	// What redeeming a code or an automatic offer grants.
	public class Offer
	{
		public string OfferReference;
		public List<Feature> Features = new List<Feature>();
	}

	// One unlocked feature, with its value.
	public class Feature
	{
		public string Reference;
		public string Value;
	}

	// Why a code could not be redeemed.
	public class CodeErrorInfo
	{
		public CodeErrorInfoType Type;
		public string Message;
	}
}
