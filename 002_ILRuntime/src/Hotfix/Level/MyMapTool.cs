/*
 * Plain data holders for the map tool. PathPoint stores a point's index, position, type, Y
 * rotation and showPos. TypeObjInfo describes an object type with its option name, model, min and
 * max, isInputId and parent object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using xy;
using DG.Tweening;

namespace Hotfix.Level {
    public class PathPoint {
        public string index;
        public Vector3 pos;
        public int type;
        public int rotationY;
    
        public Vector3 showPos;
    }
    
    public class TypeObjInfo {
        public int type;
        public string optionName;
        public string model;

        public int min;
        public int max;

        public bool isInputId;

        public GameObject parent;
    }


}
