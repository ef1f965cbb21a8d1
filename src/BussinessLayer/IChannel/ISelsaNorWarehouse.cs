/*
 * Declares an interface with no members, so implementers owe no methods.
 */
namespace BussinessLayer.IChannel
{
    public interface ISelsaNorWarehouse
    {
    }
}
