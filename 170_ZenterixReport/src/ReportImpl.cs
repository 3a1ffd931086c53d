/*
 * Lazily creates one reporting object (SingleInstance) for the process and feeds it from the
 * message bus and login events. The static constructor and a thread-pool work item each resolve a
 * source tag and a mid value. They first try two matching registry values, decoded and checked
 * against an MD5, and fall back to a Config XML file. The work item then registers bus handlers
 * for click, report and live-info messages, hooks login changes to restart reporting, and starts
 * the reporter anonymously with uid 0. Nearly every step swallows its exceptions.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.Login;
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace Zenterix.Report
{
	public class ReportImpl
	{
		/// <summary>
		/// Created at most once, under lockObj, inside Startup, and null until the first Startup
		/// runs on the pool thread.
		/// </summary>
		private SingleInstance reporter;

		/// <summary>
		/// Source tag handed to SingleInstance; it stays empty if neither the registry nor the XML
		/// file yields one.
		/// </summary>
		private static string sSourceFrom;

		private static string sMidInregedit;

		private static ReportImpl _instance;

		private object lockObj = new object();

		static ReportImpl()
		{
			ReportImpl.sSourceFrom = "";
			ReportImpl.sMidInregedit = "";
			try
			{
				ReportImpl._initSourceFrom();
			}
			catch (Exception)
			{
			}
		}

		private ReportImpl()
		{
			try
			{
				// Heartbeat keys passed through CenterInfo's action reach the reporter via
				// DoAddHeartBeatKey and are dropped while reporter is still null.
				global::MsgBus.CenterInfo.Instance().AddHeartBeatKeyAction = new Action<string, string, bool>(this.DoAddHeartBeatKey);
				// Setup runs off the caller's thread, so Instance returns before the reporter
				// exists; the source is resolved again here before Startup reads it.
				ThreadPool.QueueUserWorkItem(delegate(object state)
				{
					ReportImpl._initSourceFrom();
					this._initAction();
					this.Startup(0L, ReportImpl.sSourceFrom);
				});
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Forwards one heartbeat key/value pair to the reporter, passing bInsert straight through
		/// to InsertHeartKey.
		/// </summary>
		private void DoAddHeartBeatKey(string sKey, string sValue, bool bInsert)
		{
			try
			{
				SingleInstance singleInstance = this.reporter;
				if (singleInstance != null)
				{
					singleInstance.InsertHeartKey(sKey, sValue, bInsert);
				}
			}
			catch
			{
			}
		}

		private void _initAction()
		{
			try
			{
				CommImpl.Impl.Register(typeof(ClickEvent), delegate(object obj)
				{
					try
					{
						ClickEvent clickEvent = obj as ClickEvent;
						if (clickEvent != null)
						{
							SingleInstance singleInstance = this.reporter;
							if (singleInstance != null)
							{
								singleInstance.ReportClickEvent(clickEvent.sEventKey, clickEvent.sEventDes);
							}
						}
					}
					catch (Exception)
					{
					}
				});
				CommImpl.Impl.Register(typeof(ReportEvent), delegate(object obj)
				{
					try
					{
						ReportEvent reportEvent = obj as ReportEvent;
						if (reportEvent != null)
						{
							SingleInstance singleInstance = this.reporter;
							if (singleInstance != null)
							{
								singleInstance.NormalEvent(reportEvent.sEventKey);
							}
						}
					}
					catch (Exception)
					{
					}
				});
				CommImpl.Impl.Register(typeof(LiveInfoNotice), delegate(object obj)
				{
					try
					{
						if (obj is LiveInfoNotice)
						{
							LiveInfoNotice liveInfoNotice = obj as LiveInfoNotice;
							// Records the live game id as the heartbeat key "game_id".
							this.reporter.InsertHeartKey("game_id", liveInfoNotice.iGameId.ToString(), true);
						}
					}
					catch (Exception)
					{
					}
				});
				// A login ends the current session and restarts with the user's id and login
				// source. A logout restarts anonymously with uid 0 and an empty source.
				NetImpl.Impl.loginProxy.EventLogin += delegate(object s, LoginEventArgs e)
				{
					try
					{
						if (e.bLogin)
						{
							this.EndUp();
							this.Startup(e.lUid, e.sForm);
						}
						else
						{
							this.EndUp();
							this.Startup(0L, "");
						}
					}
					catch (Exception)
					{
					}
				};
			}
			catch (Exception)
			{
			}
		}

		public void Startup(long lUid, string sLoginFrom)
		{
			try
			{
				// The lock only guards creation, so the pool thread and a login event calling
				// Startup together still build one SingleInstance. Start itself runs outside the
				// lock.
				Monitor.Enter(this.lockObj);
				try
				{
					if (this.reporter == null)
					{
						this.reporter = new SingleInstance(ReportImpl.sSourceFrom);
					}
				}
				finally
				{
					Monitor.Exit(this.lockObj);
				}
				SingleInstance singleInstance = this.reporter;
				if (singleInstance != null)
				{
					singleInstance.Start(lUid, sLoginFrom, ReportImpl.sSourceFrom, ReportImpl.sMidInregedit);
				}
			}
			catch (Exception)
			{
			}
		}

		public void EndUp()
		{
			try
			{
				SingleInstance singleInstance = this.reporter;
				if (singleInstance != null)
				{
					singleInstance.End(ReportImpl.sSourceFrom);
				}
			}
			catch (Exception)
			{
			}
		}

		public static ReportImpl Instance()
		{
			// The constructor only queues background setup, so the returned instance may not have
			// a reporter yet.
			return ReportImpl._instance ?? (ReportImpl._instance = new ReportImpl());
		}

		private static void _initSourceFrom()
		{
			try
			{
				try
				{
					string text = "";
					RegistryKey localMachine = Registry.LocalMachine;
					if (localMachine != null)
					{
						RegistryKey registryKey = localMachine.OpenSubKey("SOFTWARE\\DaldeVio");
						if (registryKey != null && registryKey.GetValue("Information") != null)
						{
							text = registryKey.GetValue("Information").ToString();
						}
					}
					string text2 = "";
					RegistryKey localMachine2 = Registry.LocalMachine;
					if (localMachine2 != null)
					{
						RegistryKey registryKey2 = localMachine2.OpenSubKey("Software\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Uninstall\\\\DaldeVio");
						if (registryKey2 != null && registryKey2.GetValue("Information") != null)
						{
							text2 = registryKey2.GetValue("Information").ToString();
						}
					}
					// Decoding happens only when both registry values are non-empty and identical.
					if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2) && text == text2)
					{
						string b = "XOR_KEY_PLACEHOLDER";
						string text3 = "";
						// Decoding runs only when the stored text is shorter than the key string.
						// A char equal to the key char at its position is kept as is, because XOR
						// would turn it into char 0. All other chars are XORed with the key char.
						if (text.Length < b.Length)
						{
							for (int i = 0; i < text.Length; i++)
							{
								if (text[i] == b[i])
								{
									text3 += text[i].ToString();
								}
								else
								{
									text3 += ((char)(text[i] ^ b[i])).ToString();
								}
							}
							// The decoded text is split on '+' into source tag, mid value and a
							// lowercase hex MD5 of source+mid+"checkkey". A hash mismatch clears
							// only the source tag and keeps the mid value.
							string[] array = text3.Split(new char[]
							{
								'+'
							});
							if (array.Length > 2)
							{
								ReportImpl.sSourceFrom = array[0];
								ReportImpl.sMidInregedit = array[1];
								string arg = array[2];
								string stringMD = ReportImpl.GetStringMD5(ReportImpl.sSourceFrom + ReportImpl.sMidInregedit + "checkkey");
								if (arg != stringMD)
								{
									ReportImpl.sSourceFrom = "";
								}
							}
						}
					}
				}
				catch (Exception)
				{
				}
				// Falls back to the first Source child of the root in Config\SourceFrom.xml under
				// the current directory. A value containing "external_buy" in any case ends the
				// search and leaves the tag empty.
				if (string.IsNullOrEmpty(ReportImpl.sSourceFrom))
				{
					string path = Environment.CurrentDirectory + "\\Config\\SourceFrom.xml";
					if (File.Exists(path))
					{
						XmlDocument xmlDocument = new XmlDocument();
						xmlDocument.Load(path);
						foreach (object obj in xmlDocument.DocumentElement.ChildNodes)
						{
							XmlNode xmlNode = (XmlNode)obj;
							if (xmlNode.Name == "Source")
							{
								if (xmlNode.InnerText.ToLower().IndexOf("external_buy") >= 0)
								{
									break;
								}
								ReportImpl.sSourceFrom = xmlNode.InnerText;
								break;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns the 32-char lowercase hex MD5 of the UTF-8 bytes. Empty input gives an empty
		/// string. On failure, the error is posted as a TafLog message and the input is returned
		/// unchanged.
		/// </summary>
		private static string GetStringMD5(string OriString)
		{
			try
			{
				if (OriString.Length == 0)
				{
					return "";
				}
				MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
				byte[] array = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(OriString));
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < array.Length; i++)
				{
					stringBuilder.Append(array[i].ToString("x2"));
				}
				return stringBuilder.ToString();
			}
			catch (Exception ex)
			{
				TafLog logMsg = new TafLog(ex.Message.ToString(), true);
				CommImpl.Impl.PostMessage(logMsg);
			}
			return OriString;
		}
	}
}
