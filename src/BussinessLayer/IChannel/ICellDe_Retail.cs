/*
 * An empty interface that any class may implement without adding members.
 */
namespace BussinessLayer.IChannel
{
    public interface ICellDe_Retail
    {
    }
}
