/*
 * Declares a member-less interface, so implementing it requires no code.
 */
namespace BussinessLayer.IChannel
{
    public interface ICellDeWarehouse_x
    {
    }
}
