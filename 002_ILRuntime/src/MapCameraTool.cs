/*
 * Passes Unity's OnDrawGizmos on to the onDrawGizmos callback, if one is assigned.
 */
using Hotfix.Level;
using UnityEngine;
using System;



public class MapCameraTool : MonoBehaviour {

    public Action onDrawGizmos;

    private void OnDrawGizmos() {
        if (onDrawGizmos != null) {
            onDrawGizmos();
        }
    }
}
