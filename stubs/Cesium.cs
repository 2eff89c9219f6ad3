// Stand-in for Cesium for Unity: it loads no tiles.
using UnityEngine;

namespace CesiumForUnity
{
    public class Cesium3DTileset : MonoBehaviour
    {
        public string url;
        public int rebuilds;
        public void RecreateTileset() => rebuilds++;
    }

    public class CesiumGeoreference { public double latitude, longitude, height; }
}
