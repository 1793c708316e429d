/*
 * Shows the gateway list as clickable rows and lets the user commit one. ViewDidLoad clones a
 * template row for each gateway, fills two lookups (name to row and row to gateway), and
 * highlights the row of the gateway GatewayUtil already holds. Row clicks and SelectItem move a
 * single highlight, tracked in _lastSelect. The select button maps that row back to its Gateway,
 * stores it, starts pinging and loads the cover scene.
 */
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;
using System.Collections.Generic;
using System.Collections;

namespace obneto.game
{
    public class UIGateway : UICtrl
    {
        /// <summary>
        /// Maps a gateway name to its row and is used only to find the preselected row. Add throws
        /// if two gateways share a name.
        /// </summary>
        Dictionary<string, Transform> dicItem;
        Dictionary<Transform, Gateway> dicSelect;
        Transform _lastSelect;
        public UIGateway()
        {
        }

        public static UIGateway Create()
        {
            UIGateway uictrl = Create<UIGateway>("ui/gateway/ui_gateway");
            return uictrl;
        }


        /// <summary>
        /// Does nothing when no row is highlighted. Otherwise it stores the row's gateway, starts
        /// server pinging and loads the cover scene, in that order.
        /// </summary>
        public void ButtonSelectClick(GameObject go)
        {
            Transform trans = _lastSelect;
            if (trans == null)
                return;
            Gateway g = null;
            dicSelect.TryGetValue(trans, out g);
            GatewayUtil.SetGateway(g);
            PingLogic.StartServerPing();
            Manager.LoadLevel(SceneType.COVER);
        }
        public void ButtonTestClick(GameObject go)
        {
        }
        static bool webviewclose(UniWebView webView)
        {
            Debug.Log("close!");
            return true;
        }

        void TestTCP()
        {
            CSLogin cs = new CSLogin();
            cs.version = "1.0.0";
            GTCPMessage.CreatMsg(cs, new SCLogin(), true, (scMsg) =>
            {
                uint id = scMsg.msgId;
            }, null).SendMessage();
        }
        void ItemOnClick(Dictionary<string, string> gateway, Transform trans)
        {       
            if(_lastSelect != trans)
            {
                if (_lastSelect != null) _lastSelect.Find("select").gameObject.SetActive(false);
                trans.Find("select").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Moves the "select" highlight to the clicked row and records it. Clicking the row that is
        /// already selected changes nothing, so a click cannot deselect.
        /// </summary>
        void ButtonItemClick(GameObject go)
        {
            if (_lastSelect != go.transform)
            {
                if (_lastSelect != null) _lastSelect.Find("select").gameObject.SetActive(false);
                go.transform.Find("select").gameObject.SetActive(true);
                _lastSelect = go.transform;
            }
        }
        public override void ViewDidLoad()
        {
            dicItem = new Dictionary<string, Transform>();
            dicSelect = new Dictionary<Transform, Gateway>();
            UIEventListener.Get(Find("buttonSelect").gameObject).onClick = ButtonSelectClick;
            UIEventListener.Get(Find("butTestTcp").gameObject).onClick = ButtonTestClick;
            Find("title").GetComponent<UILabel>().text = "服务器列表";
            // Seeds the flag from the toggle's state at load time, so it matches the screen before
            // the toggle is touched.
            GatewayUtil.isSDKLogin = Find("usesdk").GetComponent<UIToggle>().value;

            UIGrid grid = Find("scrollview/scrollview/grid").GetComponent<UIGrid>();
            // The row already under the grid serves as the template for every clone and is hidden
            // once all rows exist.
            Transform item = Find("scrollview/scrollview/grid/item");
            List<GameObject> lgo = new List<GameObject>();
            List<Gateway> gateways = GatewayUtil.GetGateways();
            for (int i = 0; i < gateways.Count; i++)
            {
                Gateway g = gateways[i];
                Transform trans = Pools.InstantiateUI(item, grid.transform);
                trans.gameObject.SetActive(true);
                UIEventListener.Get(trans.gameObject).onClick = ButtonItemClick;
                trans.Find("label").GetComponent<UILabel>().text = string.Format("{0} - {1}:{2}", g.name, g.ip, g.port);
                dicItem.Add(g.name, trans);
                // Both maps are filled together, which lets ButtonSelectClick map any highlighted
                // row back to its gateway.
                dicSelect.Add(trans, g);
            }
            item.gameObject.SetActive(false);
            grid.Reposition();
            
            // If no row carries the current gateway's name, the lookup yields null and SelectItem
            // leaves nothing highlighted.
            Gateway gw = GatewayUtil.GetGateway();
            Transform gtran = GetItemFromGateWay(gw);
            SelectItem(gtran);
        }
        
        public IEnumerator LoadImage(string imgPath)
        {
            Debug.Log("loadimage path"+ imgPath + "  , "+FileUtils.ExistsFile(imgPath));
 
            WWW www = new WWW(imgPath);
            yield return www;
 
            string err = www.error;
            // `this` is tested as a boolean after the yield, so the texture is set only while the
            // controller still reports itself alive. Otherwise, or on a download error, only the
            // error is logged.
            if (string.IsNullOrEmpty(err) && this)
            {
                Find<UITexture>("photo").mainTexture = www.textureNonReadable;
               
            }
            else
            {
                Debug.Log("err :" + err);
            }
        }
        /// <summary>
        /// Does the same highlight swap as a row click but accepts null, which turns off the old
        /// highlight and leaves _lastSelect null.
        /// </summary>
        void SelectItem(Transform trans)
        {
            Transform lst = _lastSelect;
            if (lst != trans)                    
            {
                if (lst != null)
                {
                    lst.Find("select").gameObject.SetActive(false);
                }
                lst = trans;
                if(lst != null)
                {
                    lst.Find("select").gameObject.SetActive(true);
                }
            }
            _lastSelect = trans;
        }
        private Transform GetItemFromGateWay(Gateway gw)
        {
            Transform trans = null;
            dicItem.TryGetValue(gw.name, out trans);
            return trans;
        }
    }
}
