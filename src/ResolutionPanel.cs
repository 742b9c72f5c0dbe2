/*
 * Holds the detail panel's resolution, set by ResolutionButton and read by ResolutionEnter.
 */
using UnityEngine;

using UnityEngine.UI;
public class ResolutionPanel : MonoBehaviour
{
    public Resolution thisResolution;
}
