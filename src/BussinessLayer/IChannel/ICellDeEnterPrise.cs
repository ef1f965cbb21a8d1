/*
 * Declares an empty interface, with no members for implementers to supply.
 */
namespace BussinessLayer.IChannel
{
    public interface ICellDeEnterPrise
    {
    }
}
