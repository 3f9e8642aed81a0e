// Stand-ins for the two Asset Store packages that no registry serves: Realistic Car Controller
// (RCCCarControllerV2) and the KGF map system (the map icon interface and its component).
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
}

public interface KGFIMapIcon
{
    bool GetIsVisible();
}

public class KGFMapIcon : MonoBehaviour, KGFIMapIcon
{
    public bool GetIsVisible() => enabled && gameObject.activeSelf;
}
