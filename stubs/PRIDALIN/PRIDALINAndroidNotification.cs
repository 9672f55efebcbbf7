// Stand-in for the phone's notifications: nothing reaches a device; each request is kept and logged.
using System.Collections.Generic;
using UnityEngine;

namespace PRIDALIN
{
	public class PRIDALINAndroidNotification {
		
		public static readonly PRIDALINAndroidNotification Instance = new PRIDALINAndroidNotification();
		public readonly List<string> scheduled = new List<string>();
		
		public void ScheduleLocalNotification(string title, string message){
			scheduled.Add(title + ": " + message);
			Debug.Log("Notification scheduled: " + title + ": " + message);
		}
	}
}
