/*
 * Sends one message from command-line arguments through UsEmailTools and prints the numeric result
 * and message it returns.
 */
using System;
using Us.Core.Ext.EMail;
using Us.Core.FrameWork.Utils;

// Usage: host port from-address "a@example.com;b@example.com" subject body
var tools = new UsEmailTools();
// sslport carries the server port even with SSL off; int.Parse throws on a non-numeric port.
tools.SetConfig(new Us_Core_Email_Set { isenable = true, isssl = false, smtp = args[0], sslport = int.Parse(args[1]), fromemail = args[2], frompwd = "", fromname = "" });
var r = tools.UsEmailSend(new Us_Core_Email_Send { toemail = args[3], subject = args[4], info = args[5] });
Console.WriteLine($"{r.result} {r.msg}");
