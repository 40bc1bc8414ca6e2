/*
 * Sends analytics events named after the funnel to Firebase, and also to Facebook once it is
 * initialized. A funnel sends each event every time, once per session, or once per install. When
 * both flags are set, once per install wins.
 */
using System;
using System.Collections.Generic;
using Skeleton;


namespace Skeleton
{
	public class Funnel
	{
		private const char EVENT_SEPARATOR = ':';

		public string m_name;   
		public bool m_oncePerSession;
		public bool m_oncePerInstall;
		
		/// <summary>
		/// Created only for once-per-session funnels; lives as long as the Funnel instance.
		/// </summary>
		HashSet<string> m_sessionEvents;


		public Funnel(string _name, bool _oncePerSession, bool _oncePerInstall)
		{
			m_name = _name;
			m_oncePerSession = _oncePerSession;
			m_oncePerInstall = _oncePerInstall;

			if (m_oncePerSession)
			{
				m_sessionEvents = new HashSet<string>();
			}
		}


		public void SendFunnelEvent(string _event)
		{			
			if (_event == null)
			{
				return;
			}

			// For example, funnel "LAUNCH" and event "START" give "LAUNCH_START".
			string eventName = m_name + "_" + _event;

			if (m_oncePerInstall)
			{
				bool uniqueEvent = true;

				// Sent names are stored in Settings as one colon-separated string, e.g.
				// "LAUNCH_START:LAUNCH_END"; whole parts are compared, so a prefix never matches.
				string persistentSegment = Settings.persistentFunnelEvents;

				if (!string.IsNullOrEmpty(persistentSegment))
				{
					string[] parts = persistentSegment.Split(EVENT_SEPARATOR);

					for (int i=0; i<parts.Length; i++)
					{
						if (parts[i] == eventName)
						{
							uniqueEvent = false;
							break;
						}
					}
				}

				if (uniqueEvent)
				{
					SendEvent(eventName);
					
					if (string.IsNullOrEmpty(persistentSegment))
					{
						persistentSegment = eventName;
					}
					else
					{
						persistentSegment += (EVENT_SEPARATOR) + eventName;
					}

					Settings.persistentFunnelEvents = persistentSegment;
				}
			}
			else if (m_oncePerSession)
			{
				if (!m_sessionEvents.Contains(eventName))
				{
					SendEvent(eventName);
					m_sessionEvents.Add(eventName);
				}
			}
			else
			{
				SendEvent(eventName);
			}
		}


		protected void SendEvent(string _eventName)
		{
			Firebase.Analytics.FirebaseAnalytics.LogEvent(_eventName);

			if (Facebook.Unity.FB.IsInitialized)
			{
				Facebook.Unity.FB.LogAppEvent(_eventName, null, null);
			}
		}
	}
}
