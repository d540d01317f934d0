/*
 * Handles the stage illustration: a tap places a red marker with an answer button beside it, pinch
 * zooms and one-finger drag pans, and the answer button checks the marker against the current
 * section's answer coordinates. OnPointerClick and OnTouch share this transform's scale and
 * position. isClick is set by OnAnswerBtn and cleared only at the end of ShowResult, so no new
 * marker can be placed during the one-second result effect. ShowResult resets zoom and pan, then
 * opens the right or wrong panel through UIGameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CALVOVEL
{
    public class ZTYouXiImage : MonoBehaviour, IPointerClickHandler
    {
        Transform redPointTrans;//进入节点后获取红点坐标，处理按钮挤出屏幕问题
        Button answerBtn;
        Button backBtn;
        GameObject resultEffect;//等集效果
        int useClick1 = 1;//进入节点后切换点击模式

        /// <summary>
        /// Start leaves marker, button and effect hidden, so the first tap is what shows them.
        /// </summary>
        void Start()
        {
            redPointTrans = transform.Find("RedPoint");
            answerBtn = transform.Find("AnswerBtn").GetComponent<Button>();
            resultEffect = transform.Find("ResultEffect").gameObject;
            answerBtn.onClick.AddListener(OnAnswerBtn);
            CloseRedPoint();
            print(transform.position);
            resultEffect.SetActive(false);
        }

        #region 父面板状态改变
        //关闭红点处于初始化状态
        public void CloseRedPoint()
        {
            redPointTrans.gameObject.SetActive(false);
            answerBtn.gameObject.SetActive(false);
        }
        #endregion

        //动态展示选中位置
        public void OnPointerClick(PointerEventData eventData)
        {       
            // A marker is placed only when no answer is being checked, exactly one finger is down
            // and it has not moved, so drags and pinches do not drop markers.
            if (!isClick)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase != TouchPhase.Moved)
                    {
                        Vector3 pos = Camera.main.ScreenToWorldPoint(eventData.position);
                        // z is zeroed so the marker lies in the image plane instead of at the
                        // camera's depth.
                        pos.z = 0;
                        redPointTrans.position = pos;
                        redPointTrans.gameObject.SetActive(true);
                        //根据红点不同位置，赋予按钮不同方向
                        if (redPointTrans.localPosition.x > 0 && redPointTrans.localPosition.y > 0)
                        {
                            answerBtn.transform.rotation = Quaternion.Euler(0, 180, 180);
                            // The label is reset to world rotation zero so it stays readable
                            // however the button itself is flipped.
                            answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);

                            // The button sits 75 units from the marker toward the image center;
                            // e.g. a marker at local (120, 80) puts the button at (45, 5).
                            answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x - 75, redPointTrans.localPosition.y - 75);
                        }
                        else if (redPointTrans.localPosition.x > 0 && redPointTrans.localPosition.y < 0)
                        {
                            answerBtn.transform.rotation = Quaternion.Euler(180, 180, 180);
                            answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);
                            answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x - 75, redPointTrans.localPosition.y + 75);
                        }
                        else if (redPointTrans.localPosition.x < 0 && redPointTrans.localPosition.y > 0)
                        {
                            answerBtn.transform.rotation = Quaternion.Euler(180, 180, 0);
                            answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);
                            answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x + 75, redPointTrans.localPosition.y - 75);

                        }
                        else
                        {
                            // Points lying exactly on an axis (x or y equal to 0) also land here
                            // and get a +75 offset on both axes.
                            answerBtn.transform.rotation = Quaternion.Euler(0, 180, 0);
                            answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);
                            answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x + 75, redPointTrans.localPosition.y + 75);
                        }
                        answerBtn.gameObject.SetActive(true);
                    }
                }
            }
        }


        bool isClick = false;//在等集时屏蔽点击
        bool isZoom = false;//判断当前界面是否可缩放移动

      
        /// <summary>
        /// Zoom and pan are polled every frame, apart from the click events.
        /// </summary>
        void Update()
        {
            OnTouch();
        }


        #region 按钮功能
        public void OnAnswerBtn()
        {
            // Taps are ignored from here until ShowResult finishes.
            isClick = true;
            answerBtn.gameObject.SetActive(false);
            // Marker and effect are both children of this image, so copying localPosition puts the
            // effect on the marker.
            resultEffect.transform.localPosition = redPointTrans.localPosition;
            resultEffect.SetActive(true);
            StartCoroutine(ShowResult());
        }
        private IEnumerator ShowResult()
        {
            yield return new WaitForSeconds(1.0f);
            redPointTrans.gameObject.SetActive(false);
            resultEffect.SetActive(false);
            float distance;
            Vector2 endPos;

            // The answer point is in the same local units as the marker, which is a child of this
            // image.
            endPos = new Vector2(UIGameManager._instance.currentSection.answer_x, UIGameManager._instance.currentSection.answer_y);//答案坐标

            //对答案加注矫正
            transform.localScale = Vector3.one;
            transform.localPosition = Vector3.zero;

            // Example: answer (100, 200) and marker (130, 240) give a distance of exactly 50,
            // which is not under 50 and counts as wrong.
            distance = Vector2.Distance(endPos, new Vector2(redPointTrans.localPosition.x, redPointTrans.localPosition.y));//计算答案与所选中间距离
            if (distance < 50)
            {
                // A right answer snaps the marker onto the exact answer point, keeping its z.
                redPointTrans.localPosition = new Vector3(endPos.x, endPos.y, redPointTrans.localPosition.z);
                UIGameManager._instance.OpenPanel(PanelName.RigthtPanel);
            }
            else
            {
                UIGameManager._instance.OpenPanel(PanelName.NotPanel);
            }
            isClick = false;
        }
        
        #endregion

        //暂时用来更新图
        public void ChangeImage()
        {
            // Resources.Load takes paths without a file extension, so ".png" is stripped; e.g.
            // "a.png" loads "Texture/Image/illust/a".
            string str = "Texture/Image/illust/" + UIGameManager._instance.currentStage.illust.Replace(".png", "");
            GetComponent<Image>().sprite = Resources.Load<Sprite>(str);
        }

        #region 图片的触摸处理
        Vector3 tempStartPosition = Vector3.zero;//拖拽开始的点
        Vector3 tempLastPosition = Vector3.zero;//拖拽结束的点


        public void OnTouch()
        {
            Input.GetMouseButtonDown(0);
            // Every later GetTouch(0) depends on this return, since it would throw with no
            // touches.
            if (Input.touchCount == 0)
                return;
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved && Input.touchCount == 1)
            {
                isDrag = true;
                // Panning only works while zoomed in; at scale 1 the image stays where it is.
                if (transform.localScale.x > 1)
                {
                    tempStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // A zero tempLastPosition marks the first frame of a drag, which only records
                    // the start point; it is reset to zero when the touch ends.
                    if (tempLastPosition != Vector3.zero)
                    {
                        Vector3 offset = tempStartPosition - tempLastPosition;
                        Vector3 pValues;
                        pValues.x = transform.position.x + offset.x;
                        pValues.y = transform.position.y + offset.y;
                        pValues.z = transform.position.z;
                        transform.position = pValues;
                        // The allowed offset grows with zoom: at scale 1.5, x stays within ±150
                        // and y within ±200, and at scale 1 both are pinned to 0.
                        transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, -300 * (transform.localScale.x - 1), 300 * (transform.localScale.x - 1)),
                             Mathf.Clamp(transform.localPosition.y, -400 * (transform.localScale.y - 1), 400 * (transform.localScale.y - 1)), transform.localPosition.z);
                        print(transform.position);
                    }
                    tempLastPosition = tempStartPosition;//断点

                }
            }
            //两指触发
            if (Input.touchCount == 2)
            {
                touch = Input.GetTouch(0);
                // Zoom needs both fingers moving; their current spacing drives the scale change.
                if (touch.phase == TouchPhase.Moved)
                {
                    touch = Input.GetTouch(1);
                    if (touch.phase == TouchPhase.Moved)
                    {
                        isDrag = true;
                        Touch newTouch1 = Input.GetTouch(0);
                        Touch newTouch2 = Input.GetTouch(1);

                        //计算老的2点之间的距离
                        DoubleTouchCurrDis = Vector2.Distance(newTouch1.position, newTouch2.position);

                        //滑动中...
                        if (Mathf.Abs(DoubleTouchLastDis) > 0)//判断避免第一次点击时发生触发
                        {
                            // Every 100 pixels of change in finger spacing is one unit of scale;
                            // e.g. spacing going from 300 to 350 adds 0.5, taking scale 1 to 1.5,
                            // and the next line keeps it between 1 and 2.5.
                            float offset = (DoubleTouchCurrDis - DoubleTouchLastDis) / 100;

                            transform.localScale += new Vector3(offset, offset, 0);
                            transform.localScale = new Vector3(Mathf.Clamp(transform.localScale.x, 1, 2.5f), Mathf.Clamp(transform.localScale.y, 1, 2.5f), transform.localScale.z);
                            //控制缩放发生变化时坐标变化
                            Vector3 positionTemp = Vector3.zero;
                            // Position is corrected only when zooming out: positionTemp starts at
                            // zero, so an axis outside its shrunk range is pinned to the nearer
                            // bound and an axis inside it is set to 0.
                            if (offset < 0)
                            {
                                //限制X的范围 
                                if (transform.localPosition.x < -300 * (transform.localScale.x - 1))
                                {
                                    positionTemp.x = -300 * (transform.localScale.x - 1);
                                }
                                else if (transform.localPosition.x > 300 * (transform.localScale.x - 1))
                                {
                                    positionTemp.x = 300 * (transform.localScale.x - 1);
                                }
                                //限制Y的范围                          
                                if (transform.localPosition.y < -400 * (transform.localScale.y - 1))
                                {
                                    positionTemp.y = -400 * (transform.localScale.y - 1);
                                }
                                else if (transform.localPosition.y > 400 * (transform.localScale.y - 1))
                                {
                                    positionTemp.y = 400 * (transform.localScale.y - 1);
                                }
                                positionTemp.z = transform.localPosition.z;
                                transform.localPosition = positionTemp;
                            }
                            // Fully zoomed out, the image is recentered exactly.
                            if (transform.localScale == Vector3.one)
                            {
                                transform.localPosition = Vector3.zero;
                            }
                        }
                        DoubleTouchLastDis = DoubleTouchCurrDis;//缩放率结束时将滑动距离转换为断面
                    }
                }

            }

            //清空所有数据
            touch = Input.GetTouch(0);
            // When the first finger lifts, the drag and pinch markers return to zero so the next
            // gesture starts fresh instead of jumping from stale values.
            if (touch.phase == TouchPhase.Ended)
            {
                tempLastPosition = Vector3.zero;
                DoubleTouchLastDis = 0;
                isDrag = false;
            }
        }
        float DoubleTouchCurrDis = 0f;//当前2个点触屏后的距离
        /// <summary>
        /// Zero means there is no earlier pinch frame, so the zoom step is skipped until this holds
        /// a real distance.
        /// </summary>
        float DoubleTouchLastDis = 0f;//上一次2个点触屏后的距离
        bool isDrag = false;

        private float timer = 0;//防止单点


       

        #endregion

        #region 切换点击方式（功能暂时废弃）
        /// <summary>
        /// Hides the marker and button and toggles useClick1 between 1 and 0.
        /// </summary>
        public void ChangeClickWay()
        {
            redPointTrans.gameObject.SetActive(false);
            answerBtn.gameObject.SetActive(false);
            if (useClick1 == 0)
                useClick1 = 1;
            else
                useClick1 = 0;
        }
        #endregion
    }
}
