/*
 * Reports horizontal swipe direction to NetManager and relays NetManager's drag events to the
 * window passed to Open.
 */
using UnityEngine;
    public class UIDragMove : MonoBehaviour
    {
        public float Moveoffe;
        private UIWindow uiMain;

        private void Start()
        {
        }

        public void Hide()
        {
            // Removes the handler that Open added; the removal matches the delegate by method and
            // target.
            NetManager.DragUpData -= new NetManager.DragDelegate(this.ChangeDrag);
        }

        private void OnDrag(Vector2 ver)
        {
            this.Moveoffe += ver.x;
        }

        private void OnPress(bool bo)
        {
            // On release, a positive horizontal total reports true; a zero or negative total,
            // including a press with no drag, reports false.
            if (bo)
            {
                this.Moveoffe = 0f;
            }
            else if (this.Moveoffe > 0f)
            {
                UnitySingleton<NetManager>.Instance.changedrag(true);
            }
            else
            {
                UnitySingleton<NetManager>.Instance.changedrag(false);
            }
        }

        public void Open(UIWindow ui)
        {
            // Subscribes before storing the window; ChangeDrag checks uiMain for null.
            NetManager.DragUpData += new NetManager.DragDelegate(this.ChangeDrag);
            this.uiMain = ui;
        }

        private void ChangeDrag(bool isleft)
        {
            if (this.uiMain != null)
            {
                this.uiMain.DragObject(isleft);
            }
        }
    }
