/*
 * Sends a mount request when the player, with a mount active, presses and drags far enough in
 * positive y before releasing.
 */
using UnityEngine;
    public class UIDragMount : MonoBehaviour
    {
        private float moveoffy;
        private bool hasmount;

        private void Start()
        {
        }

        private void Update()
        {
        }

        private void OnDrag(Vector2 ver)
        {
            // Vertical movement adds up only while armed by a press made with an active mount.
            if (this.hasmount)
            {
                this.moveoffy += ver.y;
            }
        }

        private void OnPress(bool bo)
        {
            if (bo)
            {
                this.moveoffy = 0f;
                if (UnitySingleton<DataManager>.Instance.CurMountList.ID == 0)
                {
                    this.hasmount = false;
                }
                else
                {
                    this.hasmount = true;
                }
            }
            else if (this.hasmount)
            {
                // Release disarms in every case; a total of at least 230 calls MountAsk, so drags
                // of 100 and 150, which sum to 250, trigger it.
                if (this.moveoffy < 230f)
                {
                    this.hasmount = false;
                    this.moveoffy = 0f;
                }
                else
                {
                    this.hasmount = false;
                    this.moveoffy = 0f;
                    UnitySingleton<NetManager>.Instance.MountAsk();
                }
            }
        }
    }
