/*
 * Builds a list of UI units inside a ScrollRect's content, creating at most one unit per frame in
 * Update so that a long list is spread over many frames. Callers configure it through the setters
 * and SetDatas before Start, which reads those values to size cells and set up a layout group.
 * After that, Add, Remove, Refresh, Sort, ScrollToBottom and ScrollToCenter mostly queue ids or
 * set flags that Update acts on later. The id list _ids drives creation, and _units maps each id
 * to its created object. The Handler delegate fills a unit with data when it is created or
 * refreshed, and the Complete delegate runs once every distinct id has a unit.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Newtonsoft.Json;
using XLua;

/*************************************************************
 * name:        ScrollViewAsync
 * Function:    Dynamic List component with handler
 * *********************************************************/
namespace Tornevex
{
    ///<summary>
    /// only used to resize new complex Unit
    /// make CreateUnit and componentsize return the same as you defined. 
    ///</summary>
    [AddComponentMenu("Custom/Scroll View Async", 10001)]
    public class ScrollViewAsync : MonoBehaviour
    {
        //----------public propertys-----------------------
        public int frameTimes;
        /// <summary>
        /// Copied to the grid in InitGroup only when it isn't (0,0), so a zero value keeps the
        /// grid's own spacing.
        /// </summary>
        public Vector2 spacing;//child obj's space
        /// <summary>
        /// Template cloned for every unit; when set, Update uses it instead of the Creator
        /// delegate.
        /// </summary>
        public GameObject profab;//object for the list

        /// <summary>
        /// Only a true value is applied to the ScrollRect in Start; false leaves the ScrollRect's
        /// own setting unchanged.
        /// </summary>
        public bool vertical { get; set; }
        public bool horizontal { get; set; }

        /// <summary>
        /// When greater than zero, InitGroup fixes the grid's column count; a value of exactly 1
        /// also makes GetUnitScale fit units to the content width. It is checked before _rows, so
        /// if both are set the column constraint is used.
        /// </summary>
        public int _cols;
        /// <summary>
        /// Used for a fixed row count only when _cols is zero or negative; a value of 1 fits units
        /// to the content height.
        /// </summary>
        public int _rows;
        private Creator _profabCreator;
        private Handler _unitHandler;
        private Complete _completeHandler;
        private System.Action _completeAction;
        /// <summary>
        /// When false, GetUnitScale returns 1 and the cell size is the template's raw rect size.
        /// </summary>
        public bool AutoScale = true;
        private Compare _compare;
        /// <summary>
        /// Ordered ids; each distinct id gets one unit, and after a sort the sibling order follows
        /// this list.
        /// </summary>
        private List<object> _ids = new List<object>();
        private GameObject _scrollview;
        private GameObject _content;
        private GridLayoutGroup _group;
        private VerticalLayoutGroup _groupV;
        private HorizontalLayoutGroup _groupH;
        /// <summary>
        /// Created units keyed by id; Update compares its count with the number of distinct ids in
        /// _ids to decide whether to create or refresh.
        /// </summary>
        private Dictionary<object, GameObject> _units = new Dictionary<object, GameObject>();
        /// <summary>
        /// Measured in InitGroup from the template and multiplied by GetUnitScale; used as the grid
        /// cell size when the grid's own is zero, and _unitHeight is also used in IsNeedScroll.
        /// </summary>
        private float _unitWidth;
        private float _unitHeight;
        /// <summary>
        /// Set by Sort without force and consumed by DoSort on the next Update frame that has no
        /// unit left to create.
        /// </summary>
        private bool _isNeedSort;
        private bool _isNeedScrollBotton;
        /// <summary>
        /// Ids waiting for their Handler call; Refresh keeps duplicates out, and DoRefresh empties
        /// it on each refresh frame.
        /// </summary>
        private List<object> _refreshIds = new List<object>();
        private ScrollRect _scrollRect;
        /// <summary>
        /// Id to center on in a later frame; cleared after the move or when the id has no unit.
        /// </summary>
        private object _centerId;


        //----------public methods-----------------------
        public void SetSpacing(Vector2 spacing)
        {
            this.spacing = spacing;
        }
        public void SetCompare(Compare compare)
        {
            this._compare = compare;
        }
        public void SetCols(int cols)
        {
            this._cols = cols;
        }
        public void SetRows(int rows)
        {
            this._rows = rows;
        }
        public void SetCompleteHandler(Complete completeHandler)
        {
            // Setting it again after it has fired makes the next refresh frame call it once more.
            this._completeHandler = completeHandler;
        }
        public void SetHandler(Handler unitHandler)
        {
            this._unitHandler = unitHandler;
        }
        /// <summary>
        /// creartor to create the unit
        /// </summary>
        /// <param name="profabCreator"></param>
        public void SetCreator(Creator profabCreator)
        {
            // Called for each id when no template is set, and called once in InitGroup to measure
            // the cell size.
            this._profabCreator = profabCreator;
        }
        public void SetProfab(UnityEngine.Object profab)
        {
            // A non-GameObject asset becomes null through the as cast, which leaves the Creator as
            // the only source of units.
            this.profab = profab as GameObject;
        }

        #region SetDatas
        /// <summary>
        /// set all datas
        /// </summary>
        public void SetDatas() { }
        /// <summary>
        /// set all datas by list
        /// </summary>
        /// <param name="ids"></param>
        public void SetDatas(List<object> ids)
        {
            // The list is stored by reference, so later Add, Remove and Sort calls change the
            // caller's list too.
            this._ids = ids;
        }
        /// <summary>
        /// set all datas by array
        /// </summary>
        /// <param name="ids"></param>
        public void SetDatas(object[] unitIds)
        {
            // The array is copied, so later changes to it don't reach the list.
            this._ids = new List<object>(unitIds);
        }
        /// <summary>
        /// set all datas by dictrionary
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="datas"></param>
        public void SetDatas<T>(Dictionary<object, T> datas)
        {
            // Key order of the dictionary decides unit order until Sort is called.
            this._ids = new List<object>(datas.Keys);
        }
        /// <summary>
        /// set all datas by dictrionary
        /// </summary>
        /// <param name="datas"></param>
        public void SetDatas(Dictionary<object, object> datas)
        {
            this._ids = new List<object>(datas.Keys);
        }
        /// <summary>
        /// set all datas by range
        /// </summary>
        /// <param name="from"></param>
        /// <param name="end"></param>
        public void SetDatas(int from, int count)
        {
            // Example: from 5 and count 3 give ids 5, 6, 7; a count of zero or less leaves an
            // empty list.
            this._ids = new List<object>();
            for (int i = 0; i < count; i++)
            {
                this._ids.Add(i + from);
            }
        }
        #endregion


        //-----------------------------------
        void Start()
        {
            //Record the original data and set scrollview's left down corner   
            _scrollview = this.gameObject;
            if (null == _scrollview)
            {
                Destroy(this.gameObject.GetComponent<ScrollViewAsync>());
                Debuger.LogError("scrollview cannt be null!");
            }
            // A ScrollRect must be on the same object; its content becomes the parent of every
            // unit.
            _scrollRect = base.GetComponent<ScrollRect>();
            _content = _scrollRect.content.gameObject;
            if (null == _content)
            {
                Destroy(this.gameObject.GetComponent<ScrollViewAsync>());
                Debuger.LogError("content cannt be null!");
            }
            // A template or Creator is only seen here if its setter ran before Start.
            if (null == profab && null == _profabCreator)
            {
                Destroy(this.gameObject.GetComponent<ScrollViewAsync>());
                Debuger.LogWarning("unit's profab cannt be null!");
            }
            if (null == _unitHandler)
            {
                Debuger.LogWarning("unit's handler is null");
            }

            //set srollrect component
            _scrollRect.horizontal = horizontal ? horizontal : _scrollRect.horizontal;
            // Each flag can only be turned on here: true forces scrolling on that axis, and false
            // keeps the ScrollRect's existing value.
            _scrollRect.vertical = vertical ? vertical : _scrollRect.vertical;
            //set content ContentSizeFitter 
            var fitter = _content.GetComponent<ContentSizeFitter>();
            // A fitter is added only when the content has none, so the content grows with its
            // units along the scroll axis; with both axes enabled the vertical branch runs last
            // and wins.
            if (fitter == null)
            {
                fitter = _content.AddComponent<ContentSizeFitter>();
                if (_scrollRect.horizontal)
                {
                    fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    fitter.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
                }
                if (_scrollRect.vertical)
                {
                    fitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                    fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                }
                fitter.enabled = true;
            }
            //set group
            InitGroup();
        }

        /// <summary>
        /// Looks up existing layout groups on the content, measures one unit for the cell size, and
        /// adds a GridLayoutGroup only when the content has no layout group. It runs once, from
        /// Start, so _cols, _rows, spacing and AutoScale set later never reach the grid.
        /// </summary>
        private void InitGroup()
        {
            _groupV = _content.GetComponent<VerticalLayoutGroup>();
            _groupH = _content.GetComponent<HorizontalLayoutGroup>();
            _group = _content.GetComponent<GridLayoutGroup>();

            if (profab != null || _profabCreator != null)
            {
                GameObject tempUnit = null;
                if (null != profab)
                {
                    tempUnit = profab;
                }
                // With a Creator and at least one id, the object the Creator returns for the first
                // id is measured instead of the template.
                if (_ids.Count > 0 && _profabCreator != null)
                {
                    var id = _ids[0];
                    tempUnit = _profabCreator.Invoke(id);
                }
                if (tempUnit != null)
                {
                    // Example: content width 600, template 200 by 80, _cols 1: the scale is 3,
                    // which gives a 600 by 240 cell.
                    _unitWidth = tempUnit.GetComponent<RectTransform>().rect.width * GetUnitScale(tempUnit);
                    _unitHeight = tempUnit.GetComponent<RectTransform>().rect.height * GetUnitScale(tempUnit);
                }
            }
            if (null == _groupV && null == _groupH && null == _group)
            {
                _group = _content.gameObject.AddComponent<GridLayoutGroup>();
                _group.cellSize = new Vector2(_unitWidth, _unitHeight);
            }

            if (_group != null)
            {
                // A grid that already has a nonzero cell size keeps it; only a zero size is
                // replaced by the measured unit size.
                _group.cellSize = _group.cellSize.Equals(new Vector2(0, 0)) ? new Vector2(_unitWidth, _unitHeight) : _group.cellSize;
                if (!spacing.Equals(new Vector2(0, 0)))
                {
                    _group.spacing = spacing;
                }

                // With neither _cols nor _rows positive, the grid uses a flexible layout.
                if (_cols > 0)
                {
                    _group.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                    _group.constraintCount = _cols;
                }
                else if (_rows > 0)
                {
                    _group.constraint = GridLayoutGroup.Constraint.FixedRowCount;
                    _group.constraintCount = _rows;
                }
                else
                {
                    _group.constraint = GridLayoutGroup.Constraint.Flexible;
                }
            }
        }

        void Update()
        {
            GameObject unit = null;


            // Pre-creates profabNum units, one per frame, before any id is handled. These are
            // parented into the layout but not entered in _units, and the Creator receives 0, 1, 2
            // and so on as ids.
            if (profabCount < profabNum)
            {
                profabCount++;
                unit = CreateUnit(profab != null ? profab : _profabCreator(profabCount - 1));//hidden update fun and create unit
                return;
            }


            if (this._ids == null)
                return;
            if (this._units == null)
                return;

            // Counting distinct ids means duplicate ids share one unit. Example: with _ids [a, b,
            // c] and _units holding only a, this frame creates b and the next creates c.
            if (_units.Count < _ids.Distinct().Count())
            {//create the new unit if need
                object key = null;
                List<object> keys = new List<object>(this._units.Keys);
                // Picks the first id in list order that has no unit yet.
                foreach (var item in _ids)
                {
                    if (!keys.Contains(item))
                    {
                        key = item;
                        break;
                    }
                }

                // The Creator receives the id and returns a template, which CreateUnit clones
                // rather than using directly.
                unit = CreateUnit(profab != null ? profab : _profabCreator(key));
                // Named after the id's text, so the hierarchy shows which id each unit holds.
                unit.name = key.ToString();


                _units[key] = unit;
                if (null != _unitHandler)
                    _unitHandler(unit, key);

            }
            else if (_units.Count > 0)
            {//refresh all units
                // Queued refreshes run first, then at most one of sort, scroll to bottom or scroll
                // to center per frame, in that priority; a lower-priority request waits for a
                // later frame.
                this.DoRefresh();
                if (_isNeedSort)
                {//need refresh all units and sort them 
                    this.DoSort();
                }
                else if (_isNeedScrollBotton)
                {//need refresh all units and scroll the scrollview  
                    this.DoScroll();
                }
                else if (_centerId != null)
                {
                    this.DoScrollToCenter();
                }
                // Fires on the first frame in which every distinct id has a unit, then is cleared
                // so it runs once; it never fires while _ids is empty, because _units stays empty.
                if (_completeHandler != null)
                {
                    _completeHandler(_scrollRect);
                    _completeHandler = null;
                }
            }
        }

        /// <summary>
        /// Parents the clone under whichever layout group InitGroup found, checking the grid first,
        /// then the vertical group, then the horizontal group.
        /// </summary>
        private GameObject CreateUnit(GameObject profab)
        {
            GameObject unit;
            if (_group != null)
                unit = GameUtils.Instantiate(profab, _group.transform);
            else if (_groupV != null)
                unit = GameUtils.Instantiate(profab, _groupV.transform);
            else
                unit = GameUtils.Instantiate(profab, _groupH.transform);

            return unit;
        }

        /// <summary>
        /// calc scale of the profab
        /// </summary>
        /// <param name="profab"></param>
        /// <returns></returns>
        private float GetUnitScale(GameObject profab)
        {
            // Scale is 1 unless AutoScale is on and the list is a single column or single row. A
            // single column fits the content width and a single row fits the content height, and
            // the same factor applies to both sides of the unit.
            float scale = 1f;
            if (!AutoScale)
                return scale;
            var widthView = _content.GetComponent<RectTransform>().rect.width;
            var heightView = _content.GetComponent<RectTransform>().rect.height;

            var width = profab.GetComponent<RectTransform>().rect.width;
            var height = profab.GetComponent<RectTransform>().rect.height;


            // _cols is checked first, so with both set to 1 the width ratio wins.
            if (_cols == 1)
            {
                scale = widthView / width;
            }
            else if (_rows == 1)
            {
                scale = heightView / height;
            }

            return scale;
        }

        //---------------public interface---------------------------
        /// <summary>
        /// get all units
        /// </summary>
        /// <returns></returns>
        public Dictionary<object, GameObject> GetAllUnits()
        {
            // Returns the live dictionary rather than a copy, so changes made by the caller alter
            // what Update counts.
            return _units;
        }
        /// <summary>
        /// get the unit by  object
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GameObject GetUnit(object id)
        {
            // Returns null both for an id that was never created and for one that was removed.
            if (null != _units && _units.ContainsKey(id))
            {
                return _units[id];
            }
            return null;
        }
        /// <summary>
        /// get the unit by string
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GameObject GetUnit(string id)
        {
            // String ids match only keys stored as equal strings, so an int id 5 is not found by
            // "5".
            if (null != _units && _units.ContainsKey(id))
            {
                return _units[id];
            }
            return null;
        }
        /// <summary>
        /// get unit's index
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public int GetUnitIndex(GameObject unit)
        {
            // A unit that is not in _units also yields 0, the same result as the first sibling.
            if (_units.ContainsValue(unit))
            {
                // The index counts every child of the content, including units pre-created through
                // profabNum.
                return unit.transform.GetSiblingIndex();
            }
            return 0;
        }


        /// <summary>
        /// Number of units Update pre-creates, one per frame, before handling ids; profabCount
        /// tracks how many are done.
        /// </summary>
        public int profabNum;
        private int profabCount = 0;


        /// <summary>
        /// get the total num
        /// </summary>
        /// <returns></returns>
        public int GetUnitCount()
        {
            return _units.Count;
        }
        private void DoSort()
        {
            // The flag clears before the Compare check, so the request is dropped when no Compare
            // is set. Every id in _ids must have a unit or the _units lookup throws; Update
            // reaches this point only when all ids have units.
            _isNeedSort = false;
            if (_compare == null)
                return;
            //Sort the original data 
            _ids.Sort((object id1, object id2) => { return _compare(id1, id2); });
            //adjust units order
            foreach (var item in _ids)
            {
                var unit = _units[item];
                // IndexOf returns the first position, so a duplicated id moves its shared unit to
                // that first position.
                var index = _ids.IndexOf(item);
                unit.transform.SetSiblingIndex(index);
            }
        }
        private void DoScroll()
        {
            if (!_isNeedScrollBotton)
                return;
            // The height test is used for both axes, and the scroll direction then follows the
            // ScrollRect's vertical flag.
            if (IsNeedScroll())
            {
                if (_scrollRect.vertical)
                {
                    ScrollToBottom(_scrollRect);
                }
                else
                {
                    ScrollToRight(_scrollRect);
                }
            }
            // The flag clears even when no scroll was needed, so each ScrollToBottom request acts
            // at most once.
            _isNeedScrollBotton = false;
        }

        private void DoRefresh()
        {
            // Runs the Handler for every queued id that still has a unit and logs the others; the
            // queue is emptied in every case.
            int i = 0;
            object id;
            for (i = 0; i < _refreshIds.Count; i++)
            {
                id = _refreshIds[i];
                if (_units.ContainsKey(id))
                {
                    if (null != _unitHandler)
                        _unitHandler(_units[id], id);
                }
                else
                {
                    Debuger.LogWarning("Refresh failed, because object is not exist. id=" + id);
                }
            }
            this._refreshIds.Clear();
        }

        /// <summary>
        /// RemoveAll 
        /// </summary>
        public void RemoveAll()
        {
            // Walks backwards because each Remove shrinks _ids.
            for (int i = _ids.Count - 1; i >= 0; i--)
            {
                Remove(_ids[i]);
            }
        }

        /// <summary>
        /// Remove 
        /// </summary>
        /// <param name="id"></param>
        public void Remove(object id)
        {
            if (!_ids.Contains(id))
            {
                Debuger.LogWarning("Remove failed, because object is not exist. id=" + id);
                return;
            }
            // An id that was added but not yet built has no unit, so only the id is dropped.
            if (_units.ContainsKey(id))
            {
                var unit = _units[id];
                // DestroyImmediate removes the object at once, so the content's children reflect
                // the removal in the same frame.
                DestroyImmediate(unit);
                _units.Remove(id);
            }
            // List.Remove drops only the first occurrence of a duplicated id.
            _ids.Remove(id);
        }
        /// <summary>
        /// add an item
        /// </summary>
        /// <param name="unit"></param>
        public void Add(object id)
        {
            // Duplicates are refused; the unit itself is built by a later Update frame.
            if (_ids.Contains(id))
            {
                Debuger.LogWarning("Add failed, because object is already exist. id=" + id);
                return;
            }
            _ids.Add(id);
        }

        /// <summary>
        /// Refresh single unit. if isForce==true,ignore refresh weight
        /// </summary>
        /// <param name="id"></param>
        public void Refresh(object id, bool isForce = false)
        {
            // Forcing runs the Handler at once but still queues the id, so the unit is handled
            // again on the next refresh frame.
            if (isForce)
            {
                if (_units.ContainsKey(id) && null != _unitHandler)
                {
                    _unitHandler(_units[id], id);
                }
            }
            // An id refreshed several times before the next refresh frame gets one Handler call.
            if (_refreshIds.Contains(id))
            {
                return;
            }
            _refreshIds.Add(id);
        }
        /// <summary>
        /// refresh all units. if isForce==true,ignore refresh weight
        /// </summary>
        /// <param name="isForce"></param>
        public void RefreshAll(bool isForce = false)
        {
            // Queues only ids that already have a unit; ids without one get the Handler when they
            // are created.
            foreach (var item in _units.Keys)
            {
                Refresh(item, isForce);
            }
        }
        /// <summary>
        /// sort all items. if isForce==true,ignore refresh weight
        /// </summary>
        /// <param name="isForce"></param>
        public void Sort(bool isForce = false)
        {
            // _ids is sorted here at once; forcing also reorders the units in this call, while
            // otherwise the reordering waits for Update.
            if (_compare == null)
                return;
            //Sort the original data 
            _ids.Sort((object id1, object id2) => { return _compare(id1, id2); });

            if (isForce)
            {
                this.DoSort();
            }
            else
            {
                _isNeedSort = true;
            }
        }

        /// <summary>
        /// sroll to center of scrollView
        /// </summary>
        private void DoScrollToCenter()
        {
            if (_centerId == null)
                return;
            var unitTemp = GetUnit(_centerId);
            if (unitTemp == null)
            {
                _centerId = null;
                return;
            }
            RectTransform rectTemp = unitTemp.transform.GetComponent<RectTransform>();
            RectTransform rootTemp = _scrollRect.content.transform.GetComponent<RectTransform>();
            RectTransform viewTemp = _scrollRect.viewport.transform.GetComponent<RectTransform>();
            // Clamping applies to the Elastic and Clamped movement types, so only Unrestricted
            // lets the offset go past the bounds.
            var isClamped = _scrollRect.movementType != ScrollRect.MovementType.Unrestricted;

            // The three offsets come from GameUtils; only the axis chosen below is used from each.
            Vector2 dis = GameUtils.CalcMidDis(rectTemp, viewTemp);
            Vector2 disMin = GameUtils.CalcMinDis(rootTemp, viewTemp);
            Vector2 disMax = GameUtils.CalcMaxDis(rootTemp, viewTemp);

            var pos = 0f;
            // Treated as vertical when the grid fixes its column count or a vertical group is
            // used; any other layout moves along x.
            if ((_group != null && _group.constraint == GridLayoutGroup.Constraint.FixedColumnCount) || _groupV != null)
            {//v
                pos = dis.y;
                if (isClamped)
                {
                    // Negative offsets are limited by disMax and positive ones by disMin. Example:
                    // -120 with disMax.y of -80 becomes -80, and 50 with disMin.y of 30 becomes
                    // 30.
                    if (pos < 0)
                    {
                        pos = Mathf.Max(pos, disMax.y);
                    }
                    else
                    {
                        pos = Mathf.Min(pos, disMin.y);
                    }
                }
            }
            else
            {//h
                pos = dis.x;
                if (isClamped)
                {
                    if (pos < 0)
                    {
                        pos = Mathf.Max(pos, disMax.x);
                    }
                    else
                    {
                        pos = Mathf.Min(pos, disMin.x);
                    }
                }
            }
            // MoveContent picks its axis from the ScrollRect's vertical flag, not from the layout
            // test above.
            MoveContent(_scrollRect, pos);

            // Cleared before ScrollCenterAction runs, so a ScrollToCenter call made inside the
            // callback is kept for a later frame.
            _centerId = null;
            if (ScrollCenterAction != null)
            {
                ScrollCenterAction();
            }
        }
        /// <summary>
        /// Invoked after each completed centering move, but not when the id had no unit.
        /// </summary>
        public System.Action ScrollCenterAction = null;
        /// <summary>
        /// sroll to center of scrollView
        /// </summary>
        public void ScrollToCenter(object id)
        {
            // Only records the id; Update centers on it once no unit remains to create and no sort
            // or bottom scroll is pending.
            _centerId = id;
        }
        /// <summary>
        /// sroll to the bottom of scrollView
        /// </summary>
        public void ScrollToBottom()
        {
            // Only sets the flag; DoScroll acts on it in a later Update frame that has no sort
            // pending.
            _isNeedScrollBotton = true;
        }
        /// <summary>
        /// if need scroll?
        /// </summary>
        /// <returns></returns>
        public bool IsNeedScroll()
        {
            RectTransform rootTemp = _scrollRect.content.transform.GetComponent<RectTransform>();
            RectTransform viewTemp = _scrollRect.viewport.transform.GetComponent<RectTransform>();
            // Example: content 400 high, unit 100 high, viewport 450 high: 500 > 450, so it
            // scrolls.
            return (rootTemp.rect.height + _unitHeight) > viewTemp.rect.height;
        }
        /// <summary>
        /// scroll to bottom
        /// </summary>
        /// <param name="rootTemp"></param>
        /// <param name="viewTemp"></param>
        public static void ScrollToBottom(ScrollRect _scrollRect)
        {
            RectTransform rootTemp = _scrollRect.content.transform.GetComponent<RectTransform>();
            RectTransform viewTemp = _scrollRect.viewport.transform.GetComponent<RectTransform>();
            // Alignment is done by UIUtils; this method only resolves the content and viewport
            // rects.
            UIUtils.AlignBottom(rootTemp, viewTemp);
        }
        /// <summary>
        /// scroll right
        /// </summary>
        /// <param name="rootTemp"></param>
        /// <param name="viewTemp"></param>
        public static void ScrollToRight(ScrollRect _scrollRect)
        {
            RectTransform rootTemp = _scrollRect.content.transform.GetComponent<RectTransform>();
            RectTransform viewTemp = _scrollRect.viewport.transform.GetComponent<RectTransform>();
            UIUtils.AlignRight(rootTemp, viewTemp);
        }
        /// <summary>
        ///move by dis
        /// </summary>
        /// <param name="_scrollRect"></param>
        /// <param name="dis"></param>
        private static void MoveContent(ScrollRect _scrollRect, float dis)
        {
            // Moves in world space, adding dis to the content's position on one axis.
            if (_scrollRect.vertical)
            {
                _scrollRect.content.position = new Vector3(_scrollRect.content.position.x, _scrollRect.content.position.y + dis
                    , _scrollRect.content.position.z);
            }
            else
            {
                _scrollRect.content.position = new Vector3(_scrollRect.content.position.x + dis, _scrollRect.content.position.y
                    , _scrollRect.content.position.z);
            }
        }



        /// <summary>
        ///compare delegate
        /// </summary>
        /// <param name="unit1"></param>
        /// <param name="unit2"></param>
        /// <returns></returns>
        [CSharpCallLua]
        public delegate int Compare(object unit1, object unit2);

        /// <summary>
        ///scrollview's complete delegate
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        [CSharpCallLua]
        public delegate void Complete(ScrollRect rect);
        /// <summary>
        /// unit's handler
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="id"></param>
        [CSharpCallLua]
        public delegate void Handler(GameObject unit, object id);
        /// <summary>
        /// for async unit's create
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [CSharpCallLua]
        public delegate GameObject Creator(object id);
    }
}
