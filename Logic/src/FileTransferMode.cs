/*
 * Defines four named modes with no explicit values, so they number 0 to 3 in listed order.
 */
namespace Logic
{
    public enum FileTransferMode
    {
        /// <summary>
        /// Reordering or inserting members changes the numbers behind each later mode.
        /// </summary>
        SYSINFO, VIEW, TRANSFER, DELETE
    }
}
