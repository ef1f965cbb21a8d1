/*
 * Reports only a success flag, which is false unless set.
 */
namespace SelsaNor_ModelLayer
{
    public class WarehouseProcessResponseModel
    {
        public bool IsSuccess { get; set; }
    }
}
