/*
 * A component whose Start is empty, so attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using LuaDelegate = System.Action;
using System;

namespace Tornevex
{
    public class UIWarmer : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
           
        }



    }
}
