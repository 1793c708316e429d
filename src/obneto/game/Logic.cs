/*
 * Base MonoBehaviour for the scene, UI and logic parts. It gives them empty lifecycle hooks to
 * override and links to the two other parts.
 */
using UnityEngine;
using System.Collections;

namespace obneto.game
{
    public class Logic : MonoBehaviour
    {
        public Logic logic { get; set; }
        public Scene scene { get; set; }
        public UI ui { get; set; }

        public virtual void OnCtor() { }
        public virtual IEnumerator OnLoad() { yield return null; }
        public virtual void OnSteup() { }
        public virtual void OnStart() { }
        public virtual void OnDestroy() { }

        /// <summary>
        /// Stores the shared references; UI.TranformWorldPos reads scene.camera, so this must run
        /// before that is called.
        /// </summary>
        public virtual void SetRef(Scene scene, UI ui, Logic logic)
        {
            this.scene = scene;
            this.ui = ui;
            this.logic = logic;
        }
    }
}
