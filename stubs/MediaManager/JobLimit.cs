// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace JobLimit
{
    public partial interface IJobLimitBussinessLogic
    {
    }

    public enum eJobType
    {
        Limit_Title,
    }
}
