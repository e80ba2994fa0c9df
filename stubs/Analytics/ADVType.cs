// Stand-in for the Machbird analytics SDK's ZALBEDOR.ADVType (ad kinds in ad events).
namespace ZALBEDOR
{
    public enum ADVType
    {
        INTERSTITIAL,
        REWARD
    }
}
