// Stand-ins for the asset-store screen effects glareFxCheapSM20 and AmplifyColorEffect: empty
// behaviours, since nothing is rendered here.
using UnityEngine;

public class glareFxCheapSM20 : MonoBehaviour
{
}

public class AmplifyColorEffect : MonoBehaviour
{
}
