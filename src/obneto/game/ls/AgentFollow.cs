/*
 * Copies a target's local position onto this object after each Update; Follow sets the target and
 * copies at once.
 */
using UnityEngine;

namespace obneto.game.ls{
    public class AgentFollow : MonoBehaviour {
    	private Transform _followTrans;

    	void LateUpdate () {
    		if (_followTrans) {
                transform.localPosition = _followTrans.localPosition;
            }
    	}

    	public void Follow (Transform followTrans) {
    		_followTrans = followTrans;
    		LateUpdate();
    	}
    }
}
