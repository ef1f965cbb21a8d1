/*
 * Declares an empty interface that requires no members from its implementers.
 */
namespace BussinessLayer.IChannel
{
    public interface ICellDe_Online
    {
    }
}
