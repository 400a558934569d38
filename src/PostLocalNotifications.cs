/*
 * Posts local notifications through the LocalNotificationController in the scene. If there is
 * none, it creates a GameObject with one first.
 */
using System.Collections;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Boot;
using UnityEngine;

public class PostLocalNotifications : BaseBootStep
{
    public override IEnumerator Run()
    {
        var controller = Object.FindObjectOfType<LocalNotificationController>();
        if (controller == null)
        {
            var notificationObject = new GameObject("LocalNotificationController");
            controller = notificationObject.AddComponent<LocalNotificationController>();
        }

        controller.PostLocalNotifications();
        yield return null;
    }
}
