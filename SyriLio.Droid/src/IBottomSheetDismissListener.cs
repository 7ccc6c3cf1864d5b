namespace SyriLio.Droid
{
    /// <summary>
    /// Told when the details bottom sheet has been hidden.
    /// </summary>
    public interface IBottomSheetDismissListener
    {
        void OnBottomSheetDismiss();
    }
}
