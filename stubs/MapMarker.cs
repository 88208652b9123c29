// A stand-in for the minimap plug-in's marker: only whether it shows.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
