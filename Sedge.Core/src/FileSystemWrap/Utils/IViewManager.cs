namespace Sedge.Core.FileSystemWrap.Utils
{
  /// <summary>
  /// Tells subscribers whether the view is locked.
  /// </summary>
  public delegate void LockingEventHandler(bool locked);

  /// <summary>
  /// Called when the user breaks a lock, to stop the work that holds it.
  /// </summary>
  public delegate void BreakedLockHandler();

  /// <summary>
  /// Locks the wizard's view while work runs in the background.
  /// </summary>
  public interface IViewManager
  {
    event LockingEventHandler LockingChanged;
    bool IsLocked { get; }
    bool CleanOnExit { get; set; }
    void LockView(BreakedLockHandler breakedLockHandler);
    void UnlockView();
    void BreakLock();
  }
}
