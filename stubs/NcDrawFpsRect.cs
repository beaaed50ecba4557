// Stand-in for the effects package's NcDrawFpsRect, a frame-rate readout: it is only shown or
// hidden by the game, and draws nothing here.
using UnityEngine;

public class NcDrawFpsRect : MonoBehaviour { }
