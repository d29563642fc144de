/*
 * Records clicks on UI elements as a list of guide steps and keeps a JSON copy of that list. Each
 * frame Update first reads the Ctrl+G shortcuts, which show or hide two child panels. It then,
 * only while isRecording is set, raycasts the UI under a fresh left click, turns the clicked
 * object into its full hierarchy path and appends a step. After each appended step the whole list
 * is serialized again into json, which OutPut logs and ClearSteps empties. Start must run before
 * any click is recorded, because it creates the step list.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Tornevex
{
public class GuideEditor : MonoBehaviour {

    /// <summary>
    /// 生成的celljson数据
    /// </summary>
    [Tooltip("Guide Editor")]
    public string json;

    /// <summary>
    /// 录制的步骤数据
    /// </summary>
    public StepDatas stepData;

    /// <summary>
    /// 是否在录制
    /// </summary>
    public bool isRecording;

    // Use this for initialization
    void Start () {
        json = string.Empty;
        isRecording = false;
        stepData = new StepDatas();
        // The list is created only here, so CheckClick and ClearSteps depend on Start having run
        // first.
        stepData.datas = new List<GuideStep_info>();
    }
	
	void Update () {
        //检查快捷键
        CheckKeyBoard();

        //当前是开启录制中
        CheckClick();
    }

    /// <summary>
    /// 检查按钮
    /// </summary>
    void CheckKeyBoard()
    {
        //ctrl + alt + g 
        if (Input.GetKey(KeyCode.LeftControl)&&Input.GetKeyDown(KeyCode.G))
        {
            // Only the left-hand Ctrl and Alt keys count; G must go down while Ctrl is held, and
            // Alt then picks the play panel instead of the record panel.
            if (Input.GetKey(KeyCode.LeftAlt))
            {
                SwitchPlayUI();
            }
            else
            {
                SwitchRecordUI();
            }
        }
    }

    void CheckClick()
    {
        if(isRecording==false)
        {
            return;
        }
        // GetMouseButtonDown is true only on the frame the button goes down, so holding the button
        // records a single step.
        if (Input.GetMouseButtonDown(0))
        {
            //需要考虑点击的是UI，排除其他点击操作
            if (EventSystem.current.IsPointerOverGameObject())
            {
                //当前点击对象
                PointerEventData eventData = new PointerEventData(EventSystem.current);
                eventData.position = Input.mousePosition;
                List<RaycastResult> results = new List<RaycastResult>();
                // RaycastAll returns the hits sorted, so index 0 is the frontmost UI element under
                // the pointer.
                EventSystem.current.RaycastAll(eventData, results);
                GameObject obj = null;
                if (results.Count > 0)
                {
                    // GetEventHandler walks up from the hit object to the first object, itself or
                    // an ancestor, that handles clicks, so a click on a button's label records the
                    // button; with no such handler the raw hit is kept.
                    obj = ExecuteEvents.GetEventHandler<IPointerClickHandler>(results[0].gameObject);
                    if (obj == null)
                    {
                        obj = results[0].gameObject;
                    }
                }
                if (obj != null)
                {
                    //获取对象的完整路径
                    string objFullPath = GetObjectFullPath(obj);
                    //点击的是编辑器本身，无需录制
                    if(objFullPath.Contains("GuideEditor"))
                    {
                        // The test matches anywhere in the path, so any object below an ancestor
                        // whose name contains GuideEditor is skipped too.
                        return;
                    }
                    GuideStep_info info = new GuideStep_info();
                    // Ids are 1-based and follow the list count, so they start again at 1 after
                    // ClearSteps.
                    info.id = stepData.datas.Count + 1;
                    info.desc = string.Empty;
                    info.pointTarget = objFullPath;
                    info.talkContent = string.Empty;
                    info.talkPosition = 2;

                    stepData.datas.Add(info);
                    // 记录数据

                    GenSteps();
                }

            }
        }
    }

    /// <summary>
    /// 获取对象的完整路径
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public string GetObjectFullPath(GameObject obj)
    {
        // 组合成路径
        string path = string.Empty;
        // Names are collected from the object up to the root, each inserted at the front, and then
        // each is prefixed with a slash; a Button under Panel under Canvas gives
        // "/Canvas/Panel/Button".
        List<string> ppath = new List<string>();
        // 获取所有的父节点
        for (Transform tm = obj.transform; tm != null; tm = tm.transform.parent)
        {
            // 保存节点
            ppath.Insert(0, tm.name);
        }
        // 组建地址
        foreach (string str in ppath)
        {
            path += "/";
            path += str;
        }
        return path;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    void GenSteps()
    {
        // An empty list leaves json unchanged; only ClearSteps resets it to empty.
        if(stepData.datas.Count>0)
        {
            // The whole list is serialized again each time, so json always holds every recorded
            // step.
            json = JsonUtility.ToJson(stepData);
        }
    }

    /// <summary>
    /// 清除临时数据
    /// </summary>
    public void ClearSteps()
    {
        stepData.datas.Clear();
        json = string.Empty;
    }

    /// <summary>
    /// 输出数据
    /// </summary>
    public void OutPut()
    {
        // Nothing is logged until at least one step has been recorded.
        if(json.Length>0)
        {
            Debuger.Log(json);
        }
    }

    /// <summary>
    /// 控制开关
    /// </summary>
    public void SetRecording(bool isRecording)
    {
        this.isRecording = isRecording;
    }

    void SwitchRecordUI()
    {
        GameObject perant = UIPanel.FindObject(gameObject,"bg");
        // The record panel toggles and the play panel is forced off, so after either shortcut at
        // most one of the two is shown.
        perant.SetActive(!perant.active);

        GameObject play = UIPanel.FindObject(gameObject, "bg2");
        play.SetActive(false);
    }

    void SwitchPlayUI()
    {
        GameObject record = UIPanel.FindObject(gameObject, "bg");
        record.SetActive(false);

        GameObject perant = UIPanel.FindObject(gameObject, "bg2");
        // Mirrors SwitchRecordUI with the roles of the two panels swapped.
        perant.SetActive(!perant.active);
    }
}
}
