/*
 * Named mediator contract binding a Unity view object, with lifecycle hooks.
 */
using System;
using UnityEngine;

public interface IMediator
{
    string MediatorName { get; }
    UnityEngine.Object ViewComponent { get; set; }
    void OnRegister();
    void OnUnRegister();
    void OnOpen();
    void OnClose();
}
