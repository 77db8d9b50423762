/*
 * On each left mouse press, moves this object to the target's position and, if setTargetOn is
 * assigned, sends it a SetTarget message that carries this transform.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public GameObject target;
        public float surfaceOffset = 1.5f;


        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                transform.position = target.transform.position;
                if (setTargetOn != null)
                {
                    // By default SendMessage logs an error if no component on the receiver has a
                    // SetTarget method.
                    setTargetOn.SendMessage("SetTarget", transform);
                }
            }
        }
    }
}
