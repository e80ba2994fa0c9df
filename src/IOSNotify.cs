/*
 * Exposes static calls taking a message with an hour or a DateTime and a repeat flag, plus a
 * parameterless clear.
 */
using UnityEngine;
using System;

public class IOSNotify
{
    public static void NotificationMessage(string message, int hour, bool isRepeatDay)
    {
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
    {
    }

    public static void CleanNotification()
    {
    }
}
