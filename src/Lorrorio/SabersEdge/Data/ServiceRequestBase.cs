/*
 * Base type for service requests; unless overridden, UsesCompression reports false.
 */
namespace Lorrorio.SabersEdge.Data
{
    public abstract class ServiceRequestBase
    {
        protected ServiceRequestBase()
        {
        }

        public virtual bool UsesCompression()
        {
            return false;
        }
    }
}
