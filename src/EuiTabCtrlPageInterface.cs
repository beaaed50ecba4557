/*
 * A tab page implements this so its title can show or hide it.
 */
using UnityEngine;

public interface EuiTabCtrlPageInterface
{
  void SetPageActive(bool active);
}
