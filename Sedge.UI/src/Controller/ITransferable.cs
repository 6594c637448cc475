namespace Sedge.UI.Controller
{
    /// <summary>
    /// A view that hands what the user entered to its view model when its step is left forward.
    /// </summary>
    public interface ITransferable
    {
        void TransferData();
    }
}
