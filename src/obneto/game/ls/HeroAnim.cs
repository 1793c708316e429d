/*
 * Wraps a Unity Animation component so callers can start clips at once, blend them, or queue clips
 * that start one after another. Update pops the next queued clip only when nothing is playing.
 * Play clears any pending queue, so starting a clip directly cancels queued ones.
 */
using UnityEngine;
using Exception = System.Exception;
using Lockstep;

namespace obneto.game.ls {
    [RequireComponent(typeof(Animation))]
    public class HeroAnim : MonoBehaviour {

        public Animation anim;

        private FastQueue<string> _queue;

        private string _lastBlendName;

        private void Update() {
            // _queue is created lazily by PlayQueue, so null means nothing has been queued yet.
            if (_queue != null && _queue.Count > 0 && !anim.isPlaying) {
                anim.Play(_queue.Pop());
            }
        }

        public void Blend(string name, bool canBreak = true) {
            // With canBreak false, the new blend is skipped while the last blended clip is still
            // playing.
            if (canBreak || string.IsNullOrEmpty(_lastBlendName) || !anim.IsPlaying(_lastBlendName)) {
                anim.Blend(name);
                _lastBlendName = name;
            }
        }

        public bool IsPlaying(string name) {
            return anim.IsPlaying(name);
        }

        public void Play(string name, bool stop, bool fade = true) {
            if (_queue != null) {
                _queue.FastClear();
            }
            if (stop) {
                if (anim.IsPlaying(name)) {
                    anim.Stop(name);
                }
            }
            if (fade) {
                anim.Play(name);
            } else {
                anim.Play(name);
            }
        }

        public void PlayQueue(string name) {
            if (_queue == null) {
                _queue = new FastQueue<string>();
            }
            _queue.Add(name);
        }

    }

}
