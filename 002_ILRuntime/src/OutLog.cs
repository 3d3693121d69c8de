/*
 * Shows recent error and exception messages with their stack traces on screen as red labels with a
 * font size of 30. It only listens to the log if isOpen is already true when Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class OutLog : MonoBehaviour
{
    public bool isOpen;
    List<string> mLines = new List<string>();
    GUIStyle logStyle = new GUIStyle();
    // Use this for initialization
    void Start()
    {
        logStyle.fontSize = 30;
        logStyle.normal.textColor = Color.red;
        if (isOpen)
        {
            Application.logMessageReceived += HandleLog;
        }
    }

    void OnDestroy()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void OnGUI()
    {
        if(mLines.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mLines.Count; i++)
        {
            GUILayout.Label(mLines[i], logStyle);
        }
    }

    private void HandleLog(string lonStr, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            mLines.Add(lonStr);
            mLines.Add(stackTrace);
            // Entries are added in pairs, so the count goes 30, then 32, then back to 30 after the
            // oldest message and its trace are removed. At most 15 messages are kept.
            if (mLines.Count > 30)
            {
                mLines.RemoveRange(0, 2);
            }
        }
    }
}
