// The game's own NGUI list (missing from the first commit, written from its one subclass, ListManager): a long
// vertical list of DataListCount rows shown with only as many clones of `prefab` as the panel can show at once.
// The clones sit under `grid`, one cell (cellHeight) a row; as the panel scrolls they move to the rows in view
// and ResetItemData fills each with the data of its row.
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// Derived classes call BaseOnEnable and BaseUpdate themselves and override ResetItemData. Rows
    /// are laid downward from the grid, so row n sits at y = -n * cellHeight.
    /// </summary>
    public class NGUIDynamicScrollBase : MonoBehaviour
    {
        public UIPanel panel;
        public UIGrid grid;
        public GameObject prefab;
        public int cellHeight;
        public int cellWidth;
        public int DataListCount;

        List<GameObject> _items = new List<GameObject>();
        Vector3 _panelStart;
        bool _started;
        int _first = -1;

        // 克隆够一屏用的条目
        protected void BaseOnEnable()
        {
            // The panel position is captured on the first enable only, so the scroll offset is
            // always measured from the same origin, even after the panel has been scrolled and
            // re-enabled.
            if (!_started)
            {
                _panelStart = panel.cachedTransform.localPosition;
                _started = true;
            }
            // This uses one more clone than full rows fit, because a part-scrolled panel shows a
            // cut row at both ends. For example, a 400 high window with cellHeight 100 gives 5
            // clones. Max(1, ...) stops a zero cellHeight from dividing by zero.
            int rows = Mathf.CeilToInt(panel.GetWindowSize().y / Mathf.Max(1, cellHeight)) + 1;
            // Clones are only ever added. A smaller window keeps the extra ones.
            while (_items.Count < rows)
            {
                _items.Add(Instantiate(prefab, grid.transform));
            }
            // -1 never equals a real first row, so the next BaseUpdate lays everything out even
            // without force.
            _first = -1;
        }

        // 面板滚动后（或 force 时）把条目摆到看得见的行上并刷新
        protected void BaseUpdate(bool force)
        {
            if (!_started) return;
            float scrolled = panel.cachedTransform.localPosition.y - _panelStart.y;
            // The first row is clamped to [0, DataListCount - clones] so the last clone ends on
            // the last row. For example, 50 rows, 5 clones, cellHeight 100 and a scroll of 4800
            // give 48, clamped to 45. With fewer rows than clones the upper bound is negative and
            // the result is 0.
            int first = Mathf.Max(0, Mathf.Min(Mathf.FloorToInt(scrolled / Mathf.Max(1, cellHeight)), DataListCount - _items.Count));
            if (first == _first && !force) return;
            _first = first;
            for (int i = 0; i < _items.Count; i++)
            {
                int index = first + i;
                GameObject go = _items[i];
                // Clones past the last row are hidden rather than moved or filled.
                go.SetActive(index < DataListCount);
                if (index < DataListCount)
                {
                    go.transform.localPosition = new Vector3(0f, -index * cellHeight, 0f);
                    ResetItemData(go, index);
                }
            }
        }

        /// <summary>
        /// This is called only for shown clones, with index in [0, DataListCount).
        /// </summary>
        protected virtual void ResetItemData(GameObject go, int index)
        {
        }
    }
}
