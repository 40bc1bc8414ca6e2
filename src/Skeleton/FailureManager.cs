/*
 * Reports failed server calls to a handler and lets the player retry them. Each throw marks the
 * call as failed, pauses the HttpS queue, adds the call to the HttpS retry list and queues a retry
 * action. It then asks m_handler for a message whose button runs FireRetryActions.
 * FireRetryActions runs every queued action, then clears the list and the redundant HttpS retries.
 * Initialize must come before any throw or Update, because every path goes through m_handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Gameframe;
using MHUtils;
using LitJson;

namespace Skeleton
{
	public static class FailureManager
	{
		#region Public - Variables
		/// <summary>
		/// Set only by Initialize; every message path and Update dereference it.
		/// </summary>
		public static FailureHandler m_handler;
		#endregion


		#region Public - Delegates
		/// <summary>
		/// Gains one action per failed call and empties only in FireRetryActions, so several
		/// failures before the player answers are all retried by one button press.
		/// </summary>
		public static List<Action> m_retryActions = new List<Action>();
		#endregion


		#region Initializer
		/// <summary>
		/// Initializes the failure manager with the
		/// handler that shows the failure messages.
		/// </summary>
		public static void Initialize(FailureHandler _failureHandler)
		{
			m_handler = _failureHandler;
		}
		#endregion


		#region Public - Methods
		/// <summary>
		/// Handles a failed server call and shows an error message.
		/// </summary>
		/// <param name="_c">The call that failed</param>
		/// <param name="_retryAction">The action to run when retrying</param>
		public static void ThrowServerException(HttpC _c, Action _retryAction)
		{
			// The call is flagged and registered for retry before any message appears, so the
			// message button always has something to run.
			_c.succeeded = false;
			HttpS.PauseQueue();
			HttpS.AddToRetryList(_c);
			m_retryActions.Add(_retryAction);

			// A call that got no response gets the generic message, without logging.
			if (_c.request.Response != null)
			{
				Debug.LogError(_c.request.Response.DataAsText);
				Debug.LogError(_c.url);

				// Only 503 gets its own maintenance message; 200 and every other code get the
				// generic one.
				switch (_c.request.Response.StatusCode)
				{
					case 200:
						m_handler.ShowMessage(FireRetryActions);
						break;
					case 503:
						m_handler.ShowServerMaintenanceMessage(FireRetryActions);
						break;
					default:
						m_handler.ShowMessage(FireRetryActions);
						break;
				}
			}
			else
			{
				m_handler.ShowMessage(FireRetryActions);
			}
		}


		/// <summary>
		/// Same steps as ThrowServerException, except that for 200 and every code other than 503
		/// the play_error header chooses the message through ShowErrorMessage.
		/// </summary>
		public static void ThrowInformativeServerException(HttpC _c, Action _retryAction)
		{
			_c.succeeded = false;
			HttpS.PauseQueue();
			HttpS.AddToRetryList(_c);
			m_retryActions.Add(_retryAction);

			if (_c.request.Response != null)
			{
				Debug.LogError(_c.request.Response.DataAsText);
				Debug.LogError(_c.url);

				switch (_c.request.Response.StatusCode)
				{
					case 200:
						ShowErrorMessage(_c, FireRetryActions);
						break;
					case 503:
						m_handler.ShowServerMaintenanceMessage(FireRetryActions);
						break;
					default:
						ShowErrorMessage(_c, FireRetryActions);
						break;
				}
			}
			else
			{
				m_handler.ShowMessage(FireRetryActions);
			}
		}


		public static void ShowErrorMessage (HttpC _c, Action _retryAction)
		{
			// A response without a play_error header gets the generic message.
			Dictionary<string, List<string>> headers = _c.request.Response.Headers;
			if (!headers.ContainsKey("play_error"))
			{
				m_handler.ShowMessage(_retryAction);
				return;
			}

			// Every header value is handled in turn, so two known codes show two messages, while a
			// value matching no case shows nothing.
			foreach (string error in headers["play_error"])
			{

				switch (error)
				{
					case ("VALIDATION_ERROR"):
						Debug.LogError("SERVER ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Validation error", _c.request.Response.DataAsText, _retryAction);
						break;
					case ("PURCHASE_VERIFICATION_ERROR"):
						Debug.LogError("SERVER ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Verifiaction error", _c.request.Response.DataAsText, _retryAction);
						break;
					case ("SESSION_ERROR"):
						Debug.LogError("SERVER ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Session error", _c.request.Response.DataAsText, _retryAction);
						break;
					case ("FATAL_ERROR"):
						Debug.LogError("SERVER ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Fatal error", _c.request.Response.DataAsText, _retryAction);
						break;
					case ("NOT_FOUND"):
						Debug.LogError("SERVER ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Not found", _c.request.Response.DataAsText, _retryAction);
						break;
					case ("RESOURCES_ERROR"):
						Debug.LogError("SERVER_ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Resource error", _c.request.Response.DataAsText, _retryAction);
						break;
					case ("PASSCODE_ERROR"):
						Debug.LogError("SERVER_ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Passcode error", _c.request.Response.DataAsText, _retryAction);
						break;
					// Shows no message and runs the retry action at once; from
					// ThrowInformativeServerException that action is FireRetryActions.
					case ("BACKUP_NOT_FOUND"):
						Debug.LogError("SERVER_ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						_retryAction.Invoke();
						break;
					case ("UNKNOWN"):
						Debug.LogError("SERVER ERROR: " + error);
						Debug.LogError(error + ": " + _c.request.Response.DataAsText);
						m_handler.ShowInformativeMessage("Unknown error", _c.request.Response.DataAsText, _retryAction);
						break;
				}
			}
		}


		/// <summary>
		/// The loop rereads Count, so an action added while another runs is also invoked before the
		/// list is cleared.
		/// </summary>
		public static void FireRetryActions()
		{
			for (int i = 0; i < m_retryActions.Count; i++)
			{
				m_retryActions[i].Invoke();
			}

			m_retryActions.Clear();
			HttpS.ClearRedundantRetries();
		}
		#endregion


		#region Old version methods
		/// <summary>
		/// Pauses the queue and gives the store page, not a retry, as the message's action.
		/// </summary>
		public static void ThrowOldVersionMessage()
		{
			HttpS.PauseQueue();
			m_handler.ShowOldVersionMessage(OpenStorePage);
		}
		#endregion


		#region Player banned methods
		public static void ThrowPlayerBannedMessage(HttpC _c)
		{
			HttpS.PauseQueue();
			// Shows only the text after the response's last colon; text without a colon is passed
			// whole.
			m_handler.ShowPlayerBannedMessage(_c.request.Response.DataAsText.Split(':').Last());
		}
		#endregion


		#region Open store page function
		public static void OpenStorePage()
		{
			// Mobile platforms open the store entry for this app's identifier; every other
			// platform only logs a reminder.
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				Application.OpenURL("market://details?id=" + Application.identifier);
			}
			else
			{
				Debug.LogError("RAISE YOUR VERSION NUMBER FROM THE TL/BuildEditor menu, for example: 2.0.0");
			}
		}
		#endregion


		/// <summary>
		/// Updates the failure handler
		/// </summary>
		public static void Update ()
		{
			// Forwards to the handler, so Initialize must have run first.
			m_handler.Update();
		}
	}

}
