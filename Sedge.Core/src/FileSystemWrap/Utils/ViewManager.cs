namespace Sedge.Core.FileSystemWrap.Utils
{
  /// <summary>
  /// Implements a <see cref="IViewManager"/>
  /// </summary>
  public class ViewManager : IViewManager
  {
    /// <summary>
    /// Occurs when [locking changed].
    /// </summary>
    public event LockingEventHandler LockingChanged;

    /// <summary>
    /// Whether the lock is active or not.
    /// </summary>
    private bool _isLocked;

    /// <summary>
    /// Breaks the locked handler. It is going to be called from the UI.
    /// </summary>
    private BreakedLockHandler _breakedLockHandler;

    /// <summary>
    /// Gets a value indicating whether this instance is locked.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is locked; otherwise, <c>false</c>.
    /// </value>
    public bool IsLocked
    {
      get { return _isLocked; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [clean on exit].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [clean on exit]; otherwise, <c>false</c>.
    /// </value>
    public bool CleanOnExit { get; set; }

    /// <summary>
    /// Locks the view.
    /// </summary>
    /// <param name="breakedLockHandler">The breaked lock handler.</param>
    public void LockView(BreakedLockHandler breakedLockHandler)
    {
      // The handler is replaced on each lock and kept after unlocking, so a later BreakLock
      // without a new lock still calls it.
      _breakedLockHandler = breakedLockHandler;
      _isLocked = true;
      // Subscribers receive true even if the view was already locked.
      if (LockingChanged != null)
      {
        LockingChanged(true);
      }
    }

    /// <summary>
    /// Unlocks the view.
    /// </summary>
    public void UnlockView()
    {
      _isLocked = false;

      if (LockingChanged != null)
      {
        LockingChanged(false);
      }
    }

    /// <summary>
    /// Breakes the lock.
    /// </summary>
    public void BreakLock()
    {
      // The handler runs before unlocking, so it still sees IsLocked true. UnlockView raises
      // LockingChanged(false) even when nothing was locked.
      if (_breakedLockHandler != null)
      {
        _breakedLockHandler();
      }

      UnlockView();
    }
  }
}
