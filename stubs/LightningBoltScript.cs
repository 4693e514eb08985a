// Stand-in for the DigitalRuby lightning bolt plug-in, a renderer: it only holds the bolt's end.
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
    public class LightningBoltScript : MonoBehaviour
    {
        public GameObject EndObject;
    }
}
