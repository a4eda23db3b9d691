/*
 * Enumerates auto-start states as consecutive integers starting at zero.
 */
namespace belvoRix.GUI.Base
{
  public enum AutoStartMode
  {
    mode_off=0,
    mode_wait_tec=1,
    mode_wait_key=2,
    mode_warm_up=3,
    mode_final=4,
    mode_fault=5,
    mode_aborted=6,
    /// <summary>
    /// Equals the number of modes declared above it.
    /// </summary>
    mode_count=7,
  }
}
