// Stand-in for the product's TormeraComponents library: only the members that this program uses.
namespace ManagedInterfaces
{
    public partial interface ITormeraKernel
    {
        /// <summary>The kernel's mediator for critical operations (wishes tree edits).</summary>
        object GetMediatorManaged();
    }
}

namespace TormeraComponents
{
    public partial class TormeraKernelBase
    {
        public virtual object GetMediatorManaged()
        {
            return null;
        }
    }
}
