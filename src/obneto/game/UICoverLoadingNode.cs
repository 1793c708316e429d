/*
 * Holds the parts of the loading template that UICover.CreateLogic adjusts on each clone.
 */
using UnityEngine;

namespace obneto.game
{
    public class UICoverLoadingNode : MonoBehaviour
    {
        public Animation anim;
        public GameObject[] hideList;
        
    }
}
