/*
 * Talks to two HTTP servers and turns their replies into `ErrorLog` codes for the rest of the app.
 * `PostServer` is the central step. It picks the internal or external server from the message type
 * and adds query parameters taken from the loosely typed `indata`. It then sends the request and
 * checks the reply against what each message type expects. The firmware-info updaters,
 * `GetDataBaseInfo` and, in a similar way, `UploadFileServer` are built on that exchange.
 * `GetDataBaseInfo` also stores the parsed hwfix value and model types in the `curr_solnerex_*`
 * fields on this class. The rest of the file maps models and firmware types to and from their
 * database values, checks file headers, and runs `MainWin` tasks, following goto jumps by
 * recursion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Forms;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.Interfaces;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using XF_CoreShared;
using System.Threading.Tasks;


namespace RenmeRel
{
    public partial class RenmeRelApp
    {
        //**************************************************************************
        #region General
        //**************************************************************************
        //
        // sends a msg to the server - returns error code
        //
        //**************************************************************************
        public ErrorLog PostServer(Page hWnd, bool bServerStatus, ServerMsgType msgtype, object indata, ref string outdata, ref byte[] outvect)
        {
            // The app instance is needed here to reach `MainWin` for the wait cursor and
            // `ShowMessageBox` for warnings.
            XF_FWUpdaterSOLNEREX.App mainapp = Application.Current as XF_FWUpdaterSOLNEREX.App;
            // This code is returned on every path that does not reach a matching success case,
            // including a skipped request, a failed request and an empty reply.
            ErrorLog retcode = ErrorLog.Servererror;

            // Message types numbered at or above `ServerMsg_HWFix` go to the external database and
            // script. Every lower value goes to the internal `/schede/beindsp.php` script.
            // `UploadFileServer` uses the same split.
            var dbid = DatabaseEnum.DB_INTERNAL;
            if ((int)msgtype >= (int)ServerMsgType.ServerMsg_HWFix)
                dbid = DatabaseEnum.DB_EXTERNAL; 

            // `url` holds only the path and query at first. The server base address is put in
            // front of it just before the request is made.
            string url = String.Empty;

            if (dbid == DatabaseEnum.DB_EXTERNAL)
                url = "/beindsp_process.php?opt=" + ((int)msgtype).ToString();
            else if (dbid == DatabaseEnum.DB_INTERNAL)
                url = "/schede/beindsp.php?opt=" + ((int)msgtype).ToString();

            // Only the two MAC-add message types clear this flag. Every other type is sent only
            // when the caller passes `bServerStatus` as true.
            bool no_req = true;
            // When set, the reply is read as raw bytes into `outvect` and not as text. The
            // byte-reading cases below set it.
            bool bReadByte = false;
            switch (msgtype)
            {
                case ServerMsgType.ServerMsg_MacAdd:
                case ServerMsgType.ServerMsg_HWFix_MacAdd:
                    no_req = false;
                    break;

                // `indata` is `{DatabaseInfo, index}`. The index selects matching entries from
                // `SNheader` and `pnver_id`.
                case ServerMsgType.ServerMsg_GETDATABASEBYSN:
                    {
                        object[] dataarr = indata as object[];
                        DatabaseInfo db = dataarr[0] as DatabaseInfo;
                        int idx = (int)dataarr[1];
                        // With no part-number entries, a fixed header and version are sent. The
                        // `0x22` is joined as a decimal int, so the query reads `id_version=34`.
                        // An index past the end of the list adds no parameters at all.
                        if (db.pnver_id.Count == 0) url += "&hex=C4&id_version=" + 0x22;
                        else if (idx < db.pnver_id.Count)
                            url += "&hex=" + db.SNheader[idx] + "&id_version=" + db.pnver_id[idx].ToString();
                        break;
                    }

                // This is the only request here that adds a fixed flag and takes no input.
                case ServerMsgType.ServerMsg_GETMAC:
                    url += "&eth=1";
                    break;

                // `indata` is `{serial, bool}`. The bool is sent as status 1 when true and 0 when
                // false.
                case ServerMsgType.ServerMsg_WRITE_MACADDRESS:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        bool devON = (bool)dataarr[1];
                        url += "&serial=" + serial;
                        url += "&status=" + (devON?1:0).ToString();
                        break;
                    }

                // Same layout as the case above, but the first element is sent as `mac`, not
                // `serial`.
                case ServerMsgType.ServerMsg_WRITEMAC2SERVER:
                    {
                        object[] dataarr = indata as object[];
                        bool devON = (bool)dataarr[1];
                        url += "&mac=" + (dataarr[0] as string);
                        url += "&status=" + (devON?1:0).ToString();
                        break;
                    }

                // Element order in `indata`: `[0]` DatabaseInfo, `[1]` serial, `[2]` MAC, `[3]`
                // hwfix value, `[4]` eth index, `[5]` note. The status is always `DEVSTATUS_BU`.
                case ServerMsgType.ServerMsg_TestProd:
                    {
                        object[] dataarr = indata as object[];
                        DatabaseInfo db = dataarr[0] as DatabaseInfo;
                        string serial = dataarr[1] as string;
                        string macadr = dataarr[2] as string;
                        int eth = (int)dataarr[4];
                        int hwfixval = (int)dataarr[3];
                        string note = dataarr[5] as string;

                        int fw = db.fwver_id;
                        int bl = db.blver_id;
                        // Any eth index above 0 zeroes both versions. The `> 0` checks below then
                        // leave `fwver` and `bl` out of the query. For example, eth = 1 sends only
                        // `id_version=pnver_id[1]`.
                        if (eth > 0)
                        {
                            fw = 0; bl = 0;
                        }
                        // As in the database lookup, an empty `pnver_id` list sends 34. An index
                        // past the end leaves `id_version` out.
                        if (db.pnver_id.Count == 0) url += "&id_version=" + 0x22;
                        else if (eth < db.pnver_id.Count)
                            url += "&id_version=" + db.pnver_id[eth].ToString();

                        url += "&serial=" + serial;
                        url += "&mac=" + macadr;
                        url += "&status=" + (int)DevStatusEnum.DEVSTATUS_BU;
                        
                        if (fw > 0)
                            url += "&fwver=" + fw.ToString();
                        if(bl > 0)
                            url += "&bl=" + bl.ToString();
                        // The hwfix value is sent as a base-2 string, and anything not positive is
                        // sent as "0". For example, 5 becomes "101" and -3 becomes "0".
                        url += "&hwfix=" + Convert.ToString((hwfixval > 0) ? hwfixval : 0, 2);
                        url += "&notes=" + Defines.TESTPROD_DEFAULTNOTES;
                        // The note is not a separate parameter. It is appended to the `notes`
                        // value after " - ".
                        if (note != String.Empty)
                            url += " - " + note;
                        break;
                    }

                // `indata` is `{serial, id, DatabaseInfo, hwfix}`. The bootloader, firmware type,
                // firmware version and model type are taken as strings and ints from the
                // DatabaseInfo.
                case ServerMsgType.ServerMsg_SEND_PNFW:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        string id = dataarr[1] as string;

                        var dbinfo = dataarr[2] as DatabaseInfo;
                        string bootloader = dbinfo.blver_str;
                        string fw = dbinfo.fwver_str;
                        string fwtype = dbinfo.fwtype_str;
                        int solnerex_type = dbinfo.solnerex_type;

                        int hwfixval = (int)dataarr[3];

                        url += "&serial=" + serial;
                        url += "&id=" + id;
                        url += "&hwfix=" + Convert.ToString((hwfixval > 0) ? hwfixval : 0, 2);
                        url += "&bootloader=" + bootloader;
                        url += "&fw=" + fwtype;
                        url += "&fwver=" + fw;
                        url += "&type=" + solnerex_type.ToString();
                        break;
                    }

                // `indata` is `{serial, int status, description}`. The `desc` parameter is sent
                // only when the description is non-empty.
                case ServerMsgType.ServerMsg_WRITESERIALSTATUS:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        int status = (int)dataarr[1];
                        string desc = dataarr[2] as string;

                        url += "&serial=" + serial;
                        url += "&status=" + status.ToString();
                        if (desc != String.Empty)
                            url += "&desc=" + desc;
                        break;
                    }

                // `indata` is `{serial, location}`. The location is sent as given.
                case ServerMsgType.ServerMsg_WRITESERIALLOCATION:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        string loc = dataarr[1] as string;

                        url += "&serial=" + serial;
                        url += "&location=" + loc.ToString();
                        break;
                    }

                // `indata` is `{serial, int}`. The int is sent as the `fw` value.
                case ServerMsgType.ServerMsg_WRITEFWVERTOSERVER:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        int fw = (int)dataarr[1];

                        url += "&serial=" + serial;
                        url += "&fw=" + fw.ToString();
                        break;
                    }

                // `indata` is read at `[0]` for the serial and `[2]` for the description. The
                // description is added to the default note text after " - ".
                case ServerMsgType.ServerMsg_WRITEREHAB:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        string desc = dataarr[2] as string;

                        url += "&serial=" + serial;
                        url += "&note=" + Defines.TESTPROD_DEFAULTNOTES;
                        if (desc != String.Empty)
                            url += " - " + desc;
                        break;
                    }

                // These three types take `indata` as a plain string, not an object array.
                case ServerMsgType.ServerMsg_CHECKSERIAL:
                case ServerMsgType.ServerMsg_WRITESERIAL_W_RIF:
                case ServerMsgType.ServerMsg_WRITE_W_RIF:
                    url += "&serial=" + (indata as string);
                    break;

                // Both MAC checks take `indata` as a plain MAC string.
                case ServerMsgType.ServerMsg_CHECKMAC:
                case ServerMsgType.ServerMsg_CHECKMAC2:
                    url += "&mac=" + (indata as string);
                    break;

                // `indata` is `{serial, hwfix}`. The hwfix value is sent in base 2, as in the
                // production test.
                case ServerMsgType.ServerMsg_HWFix_GETSERIAL:
                case ServerMsgType.ServerMsg_HWFix_CHECK:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        int hwfixval = (int)dataarr[1];
                        string hexval = Convert.ToString((hwfixval > 0) ? hwfixval : 0, 2);

                        url += "&serial=" + serial;
                        url += "&hwfix=" + hexval;
                        break;
                    }
                // `indata` is an object array. Only its first element is used, as the serial.
                case ServerMsgType.ServerMsg_HWFix_SetSolnerex:
                    {
                        string hid = (indata as object[])[0] as string;
                        url += "&serial=" + hid;
                        break;
                    }

                // `GET_SN_TAG` shares this branch and sends its first element as `loudspeaker`.
                case ServerMsgType.ServerMsg_HWFix_SetSpk:
                case ServerMsgType.GET_SN_TAG:
                    {
                        string spk = (indata as object[])[0] as string;
                        url += "&loudspeaker=" + spk;
                        break;
                    }
                // `indata` is an object array. Only its first element is used, as the
                // `loudspeaker` value.
                case ServerMsgType.ServerMsg_HWFix_UnSetSpk:
                    {
                        string spk = (indata as object[])[0] as string;
                        url += "&loudspeaker=" + spk;
                        break;
                    }
                // `indata` is `{serial, int status, description}`. The `desc` parameter is sent
                // only when the description is non-empty.
                case ServerMsgType.ServerMsg_HWFix_STOCK:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        int status = (int)dataarr[1];
                        string desc = dataarr[2] as string;

                        url += "&serial=" + serial;
                        url += "&status=" + status.ToString();
                        if (desc != String.Empty)
                            url += "&desc=" + desc;

                        break;
                    }

                // The second element may be a `SOLNEREXModel`, which is mapped by
                // `SOLNEREXType2dbID`, or a ready database id as an int. Any other type sends 0.
                case ServerMsgType.ServerMsg_HWFix_TYPE:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        int val = 0;
                        if (dataarr[1] is SOLNEREXModel)
                            val = SOLNEREXType2dbID((SOLNEREXModel)dataarr[1]);
                        else if (dataarr[1] is int)
                            val = (int)dataarr[1];
                        url += "&serial=" + serial;
                        url += "&type=" + val.ToString();
                    }
                    break;

                // The second element may be an `FWType`, which is mapped by `FWType2dbString`, or
                // a ready string. Any other type sends an empty value.
                case ServerMsgType.ServerMsg_HWFix_FWTYPE:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;

                        string val = String.Empty;
                        if (dataarr[1] is FWType)
                            val=FWType2dbString((FWType)dataarr[1]);
                        else if (dataarr[1] is String)
                            val = (string)dataarr[1];

                        url += "&serial=" + serial;
                        url += "&fw=" + val;

                        break;
                    }

                // The second element may be a `VersType`, which is formatted by
                // `Utility.GetVersionString`, or a ready string. Any other type sends an empty
                // value.
                case ServerMsgType.ServerMsg_HWFix_FWVER:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;

                        string val = String.Empty;
                        if (dataarr[1] is VersType)
                            val = Utility.GetVersionString(dataarr[1] as VersType, 0);
                        else if (dataarr[1] is string)
                            val = (string)dataarr[1];


                        url += "&serial=" + serial;
                        url += "&fwver=" + val;
                        break;
                    }

                // In these serial-only cases, `indata` is an object array and only its first
                // element is used.
                case ServerMsgType.ServerMsg_GETHWFIX:
                case ServerMsgType.ServerMsg_CTS:
                    {
                        string serial = (indata as object[])[0] as string;
                        url += "&serial=" + serial;
                        break;
                    }

                case ServerMsgType.ServerMsg_GETSERIAL:
                case ServerMsgType.ServerMsg_GETMAC2:
                case ServerMsgType.ServerMsg_GETDATABASEBYSN_ALLDATABASE:
                case ServerMsgType.Net_Device_Query_HWFix_Revision:
                case ServerMsgType.GetHWFix:
                case ServerMsgType.ReqGetUploadConf:
                case ServerMsgType.HasDeviceInfo:
                case ServerMsgType.GET_FIRFILENAME:
                case ServerMsgType.SELECT_TAG:
                    {
                        string serial = (indata as object[])[0] as string;
                        url += "&serial=" + serial;
                        break;
                    }

                // These types return binary content. The reply goes into `outvect`, and only a
                // short text probe is kept in `result`.
                case ServerMsgType.ServerMsg_HWFix_ID:
                case ServerMsgType.ServerMsg_GETACTUALRIGSERIAL:
                case ServerMsgType.GetDeviceConf:
                case ServerMsgType.GET_FIRFILEDATA:
                    {
                        bReadByte = true;
                        string serial = (indata as object[])[0] as string;
                        url += "&serial=" + serial;
                        break;
                    }

                // The first element must be a boxed byte. It is sent as two uppercase hex digits,
                // so 10 becomes "0A".
                case ServerMsgType.ServerMsg_GETVERSIONTEXT:
                    {
                        byte vert = (byte)(indata as object[])[0];
                        url += "&hexcode=" + vert.ToString("X2");
                        break;
                    }

                // `indata` is `{serial, loudspeaker}`, and the reply is read as raw bytes.
                case ServerMsgType.ServerMsg_DELTHISRIG:
                    {
                        bReadByte = true;
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        string spk = dataarr[1] as string;
                        url += "&serial=" + serial;
                        url += "&loudspeaker=" + spk;
                        break;
                    }
                // These types use the same `{serial, loudspeaker}` layout as the case above, but
                // the reply is read as text.
                case ServerMsgType.ServerMsg_GET_INFO7_DELTHISRIG:
                case ServerMsgType.INSERT_TRANSFER_LOG:
                    {
                        object[] dataarr = indata as object[];
                        string serial = dataarr[0] as string;
                        string spk = dataarr[1] as string;

                        url += "&serial=" + serial;
                        url += "&loudspeaker=" + spk;
                        break;
                    }
                // `indata` is `{serial, int type, firmware string}`.
                case ServerMsgType.InsertDB_ManTest:
                    {
                        object[] dataarr = indata as object[];
                        url += "&serial=" + (dataarr[0] as string);
                        url += "&type=" + ((int)dataarr[1]).ToString();
                        url += "&fw=" + (dataarr[2] as string);
                        break;
                    }

            }

            // Apart from the MAC-add types, nothing is sent when the caller reports the server as
            // offline. The method returns `Servererror` without logging and without changing the
            // cursor.
            if (no_req)
            {
                if (!bServerStatus)
                    return retcode;
            }

            // The cursor is restored after the try/catch, so it is restored even when the request
            // throws.
            mainapp.renmerel.MainWin.SetWaitCursor();

            string result = String.Empty;
            // This sets a process-wide callback in `ServicePointManager`, so it applies to every
            // later request, not only this one.
            ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

            // If `dbid` somehow matched neither value, `urlserver` would stay empty and
            // `WebRequest.Create` would throw before the try block.
            string urlserver = String.Empty;
            if (dbid == DatabaseEnum.DB_EXTERNAL)
                urlserver = ServerURL_External + url;
            else if (dbid == DatabaseEnum.DB_INTERNAL)
                urlserver = ServerURL_Internal + url;

            var request = WebRequest.Create(urlserver);
            // The timeout is 2 × 60000 ms, which is 120 s.
            request.Timeout = 2 * 60000;
            // This starts as a non-OK status. If `GetResponse` throws (timeout, no connection, or
            // an HTTP error status), it stays non-OK and the code below treats the request as
            // failed.
            HttpStatusCode HttpStatusCode = HttpStatusCode.ExpectationFailed;
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    HttpStatusCode = response.StatusCode;
                    var stream = response.GetResponseStream();
                    if (bReadByte)
                    {
                        using (var ms = new MemoryStream())
                        {
                            // The response stream is fetched again here. The stream taken just
                            // above is not used on this path.
                            stream = response.GetResponseStream();
                            stream.CopyTo(ms);
                            outvect = ms.ToArray();
                        }

                        // Only the first 500 bytes, or fewer, are widened one byte per char to
                        // look for an error marker. The full content stays in `outvect`.
                        int length_ = Math.Min(outvect.Length, 500);
                        char[] chars = new char[length_];
                        for (int i = 0; i < length_; i++)
                        {
                            chars[i] = (char)outvect[i];
                        }
                        var reply_text = new string(chars);
                        // Binary replies never come back as text. A reply without "Problems"
                        // becomes the literal "TRUE", and that is also what `outdata` is set to
                        // later.
                        if (reply_text.Contains("Problems"))
                            result = reply_text;
                        else result = "TRUE";
                    }
                    else
                    {
                        // A text reply is read in full with `StreamReader`'s default encoding.
                        var sr = new StreamReader(stream);
                        result = sr.ReadToEnd();
                    }
                    response.Close();
                }
            }
            catch
            {
                // Error - timeout or not connected??
            }
            mainapp.renmerel.MainWin.RestoreCursor();

            // A failed request and an empty reply are both logged with the `LogMessageType.Normal`
            // argument and return `Servererror`.
            if (HttpStatusCode != HttpStatusCode.OK)
            {
                logman.Log((uint)LogModule.RenmeRel, (int)msgtype, (uint)retcode, (byte)LogMessageType.Normal);
                return retcode;
            }

            if (result == String.Empty)
            {
                logman.Log((uint)LogModule.RenmeRel, (int)msgtype, (uint)retcode, (byte)LogMessageType.Normal);
                return retcode;
            }

            // Any reply containing "Problems" is shown to the user as a warning and returns
            // `Servererror`. This check runs before any per-type handling, and this path skips the
            // final log call.
            if (result.Contains("Problems"))
            {
                mainapp.renmerel.ShowMessageBox(hWnd,
                                        MessageBoxType.Warning,
                                        MessageBoxButton.OK,
                                        result);
                return ErrorLog.Servererror;
            }

            // `outdata` gets the raw reply before the per-type checks. A message type with no case
            // below keeps this raw reply and still returns `Servererror`.
            outdata = result;
            // Each message type has its own rule for success. The same reply text can mean success
            // for one type and failure for another.
            switch (msgtype)
            {
                case ServerMsgType.ServerMsg_MacAdd:
                case ServerMsgType.ServerMsg_SEND_PNFW:
                case ServerMsgType.ServerMsg_WRITEFWVERTOSERVER:
                case ServerMsgType.ServerMsg_WRITESERIALSTATUS:
                case ServerMsgType.ServerMsg_WRITEMAC2SERVER:
                case ServerMsgType.ServerMsg_WRITESERIALLOCATION:
                case ServerMsgType.ServerMsg_WRITEREHAB:
                case ServerMsgType.ServerMsg_HWFix_STOCK:
                case ServerMsgType.ServerMsg_HWFix_FWTYPE:
                case ServerMsgType.ServerMsg_HWFix_FWVER:
                case ServerMsgType.ServerMsg_HWFix_TYPE:

                case ServerMsgType.ServerMsg_WRITE_MACADDRESS:
                case ServerMsgType.ServerMsg_HWFix_MacAdd:
                case ServerMsgType.ServerMsg_HWFix_GETSERIAL:
                case ServerMsgType.ServerMsg_HWFix_CHECK:
                case ServerMsgType.ServerMsg_WRITE_W_RIF:
                case ServerMsgType.ServerMsg_CHECKMAC2:

                case ServerMsgType.ServerMsg_DELTHISRIG:
                case ServerMsgType.ServerMsg_GET_INFO7_DELTHISRIG:
                case ServerMsgType.INSERT_TRANSFER_LOG:
                case ServerMsgType.InsertDB_ManTest:
                    {
                        // Write-style operations succeed only when the reply is exactly "TRUE".
                        // Trailing whitespace or different casing fails.
                        if (result == "TRUE") retcode = ErrorLog.Success;
                        break;
                    }

                // "0" and "1" both count as success. The caller reads which one it was from
                // `outdata`.
                case ServerMsgType.ServerMsg_CHECKSERIAL:
                case ServerMsgType.ServerMsg_CHECKMAC:
                    {
                        if ((result == "0") || (result == "1")) retcode = ErrorLog.Success;
                        break;
                    }

                case ServerMsgType.ServerMsg_GETDATABASEBYSN:
                    {
                        retcode = ErrorLog.Success;
                        break;
                    }

                // Dashes are removed from the MAC, so "00-1A-2B" becomes "001A2B".
                case ServerMsgType.ServerMsg_GETMAC:
                    {
                        outdata = result.Replace("-", String.Empty);
                        retcode = ErrorLog.Success;
                        break;
                    }

                // The reply must parse as an integer. Surrounding whitespace is accepted and
                // dropped, so "3\n" returns `outdata` "3".
                case ServerMsgType.ServerMsg_TestProd:
                    {
                        int NumRegFound = 0;
                        if (Int32.TryParse(result, out NumRegFound))
                        {
                            retcode = ErrorLog.Success;
                            outdata = NumRegFound.ToString();
                        }
                        break;
                    }

                // This type succeeds on the reply "FALSE". Any other reply fails.
                case ServerMsgType.ServerMsg_WRITESERIAL_W_RIF:
                    {
                        if (result == "FALSE") retcode = ErrorLog.Success;
                        break;
                    }

                // The reply is read as a base-2 number and returned in decimal. For example, "101"
                // gives "5". A non-binary reply is caught and left as `Servererror`, with
                // `outdata` still holding the raw text.
                case ServerMsgType.ServerMsg_HWFix_SetSolnerex:
                    {
                        try
                        {
                            outdata = Convert.ToInt32(result, 2).ToString();
                            retcode = ErrorLog.Success;
                        }
                        catch { }
                        break;
                    }

                // These types accept any non-empty reply and pass it through as text.
                case ServerMsgType.ServerMsg_GETHWFIX:
                case ServerMsgType.ServerMsg_GETSERIAL:
                case ServerMsgType.ServerMsg_GETMAC2:
                case ServerMsgType.ServerMsg_HWFix_SetSpk:
                case ServerMsgType.ServerMsg_HWFix_UnSetSpk:
                case ServerMsgType.ServerMsg_CTS:
                case ServerMsgType.ServerMsg_GETVERSIONTEXT:
                case ServerMsgType.Net_Device_Query_HWFix_Revision:
                case ServerMsgType.GetHWFix:
                case ServerMsgType.GET_SN_TAG:
                case ServerMsgType.SELECT_TAG:
                case ServerMsgType.GET_FIRFILENAME:
                    {
                        outdata = result;
                        retcode = ErrorLog.Success;
                        break;
                    }

                // These types succeed as soon as a byte reply without "Problems" arrives. The data
                // is in `outvect`.
                case ServerMsgType.ServerMsg_HWFix_ID:
                case ServerMsgType.ServerMsg_GETACTUALRIGSERIAL:
                    {
                        retcode = ErrorLog.Success;
                        break;
                    }

                // These types additionally require that at least one byte was received.
                case ServerMsgType.GetDeviceConf:
                case ServerMsgType.GET_FIRFILEDATA:
                    {
                        if (outvect.Length > 0) retcode = ErrorLog.Success;
                        break;
                    }

                // "1" returns Success and "0" returns `NoData`. Anything else stays `Servererror`.
                case ServerMsgType.ReqGetUploadConf:
                case ServerMsgType.HasDeviceInfo:
                    {
                        if (result == "1") retcode = ErrorLog.Success;
                        else if (result == "0") retcode = ErrorLog.NoData;
                        break;
                    }

                // A positive count returns Success. Zero or a negative number returns `NoData`,
                // and non-numeric text stays `Servererror`.
                case ServerMsgType.ServerMsg_GETDATABASEBYSN_ALLDATABASE:
                    {
                        int num = 0;
                        if (Int32.TryParse(result, out num))
                        {
                            if (num > 0)
                                retcode = ErrorLog.Success;
                            else retcode = ErrorLog.NoData;
                        }
                        break;
                    }
            }
            // All outcomes that reach this point are logged, including unmatched types that still
            // hold `Servererror`.
            logman.Log((uint)LogModule.RenmeRel, (int)msgtype, (uint)retcode);
            return retcode;
        }


        //**************************************************************************
        //
        // analyizes client/server data base and upload if necessary
        //
        //**************************************************************************
        public ErrorLog UpdateFWInfo_onExtDataBase(Page hWnd, string snstring, DatabaseInfo curr_database)
        {
            XF_FWUpdaterSOLNEREX.App mainapp = Application.Current as XF_FWUpdaterSOLNEREX.App;
            ErrorLog retcode = ErrorLog.Servererror;

            string res = String.Empty; byte[] outvector = null;
            object[] param;
            // The three calls run in a fixed order: firmware type, then firmware version, then
            // model type. Each string or int is passed through as is, and `bServerStatus` is
            // forced to true.
            param = new object[2] { snstring, curr_database.fwtype_str as object };
            mainapp.renmerel.PostServer(hWnd, true, ServerMsgType.ServerMsg_HWFix_FWTYPE, param, ref res, ref outvector);

            param = new object[2] { snstring, curr_database.fwver_str as object };
            mainapp.renmerel.PostServer(hWnd, true, ServerMsgType.ServerMsg_HWFix_FWVER, param, ref res, ref outvector);

            param = new object[2] { snstring, curr_database.solnerex_type as object };
            mainapp.renmerel.PostServer(hWnd, true, ServerMsgType.ServerMsg_HWFix_TYPE, param, ref res, ref outvector);

            return retcode;
        }

        /// <summary>
        /// This overload builds the serial string from the device and sends the device's firmware
        /// type, version and model. `PostServer` maps these typed values itself.
        /// </summary>
        public ErrorLog UpdateFWInfo_onExtDataBase(Page hWnd, DeviceParams dev)
        {
            XF_FWUpdaterSOLNEREX.App mainapp = Application.Current as XF_FWUpdaterSOLNEREX.App;
            ErrorLog retcode = ErrorLog.Servererror;
            string sn_strbuild = string.Empty;
            // The numeric serial number is turned into the string form that the server queries
            // expect.
            Utility.CreateSNString(dev.SN, ref sn_strbuild);

            string res = String.Empty; byte[] outvector = null;
            object[] param = new object[2] { sn_strbuild, dev.devinfo.fwInfo.type as object };
            mainapp.renmerel.PostServer(hWnd, true, ServerMsgType.ServerMsg_HWFix_FWTYPE, param, ref res, ref outvector);

            param = new object[2] { sn_strbuild, dev.devinfo.fwInfo.version as object };
            mainapp.renmerel.PostServer(hWnd, true, ServerMsgType.ServerMsg_HWFix_FWVER, param, ref res, ref outvector);

            // `PostServer`'s `HWFix_TYPE` case accepts either a `SOLNEREXModel` or an int for this
            // value. Any other type is sent as 0.
            param = new object[2] { sn_strbuild, dev.SetSOLNEREXModel() as object };
            mainapp.renmerel.PostServer(hWnd, true, ServerMsgType.ServerMsg_HWFix_TYPE, param, ref res, ref outvector);

            return retcode;
        }

        //**************************************************************************
        //
        // uploads a file to the server
        //
        //**************************************************************************
        public ErrorLog UploadFileServer(Page hWnd, ServerMsgType msgtype, string filename, object indata)
        {
            // The upload uses the same internal/external server split as `PostServer`. Unlike
            // `PostServer`, it always sends, with no server-status check.
            XF_FWUpdaterSOLNEREX.App mainapp = Application.Current as XF_FWUpdaterSOLNEREX.App;
            ErrorLog retcode = ErrorLog.Servererror;

            string result = String.Empty;
            bool bLocalPath = false;
            // This sets the same process-wide certificate callback that `PostServer` sets.
            ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;
            WebClient client = new WebClient();
            try
            {
                DatabaseEnum dbid = DatabaseEnum.DB_INTERNAL;
                if ((int)msgtype >= (int)ServerMsgType.ServerMsg_HWFix)
                    dbid = DatabaseEnum.DB_EXTERNAL;
                string url = String.Empty;
                if (dbid == DatabaseEnum.DB_EXTERNAL)
                {
                    // For external message types, `indata` must be the serial string.
                    url = ServerURL_External + "/beindsp_process.php?opt=" + ((int)msgtype).ToString();
                    url += "&serial=" + (indata as string);
                }
                else if (dbid == DatabaseEnum.DB_INTERNAL)
                {
                    url = ServerURL_Internal + "/schede/beindsp.php?opt=" + ((int)msgtype).ToString();
                    // For internal message types, `indata` must be a boxed bool. Any other type
                    // throws here, and the method ends at the error message below.
                    bLocalPath = (bool)indata;
                    if (bLocalPath)
                        url = url + "&local=1";
                }
                // The file is sent with a `POST` request, and the server's whole reply is returned
                // as bytes.
                byte[] outvector = client.UploadFile(url, "POST", filename);

                // Every reply byte is widened to one char, so the "Problems" check covers the full
                // reply.
                char[] chars = new char[outvector.Length];
                for (int i = 0; i < outvector.Length; i++)
                {
                    chars[i] = (char)outvector[i];
                }
                result = new string(chars);

                // Any reply without "Problems" counts as success.
                if (!result.Contains("Problems"))
                    retcode = ErrorLog.Success;

                logman.Log((uint)LogModule.RenmeRelUpload, (int)msgtype, (uint)retcode, filename);

                // With `local` set, the reply bytes are saved as a `.pdf` beside the uploaded
                // file, even when the reply contained "Problems". For example, `C:\r\t.xml` is
                // saved as `C:\r\t.pdf`, overwriting any existing file.
                if (bLocalPath)
                {
                        FileStream fs = new FileStream(Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ".pdf"), FileMode.Create, FileAccess.Write);
                        BinaryWriter bw = new BinaryWriter(fs);
                        bw.Write(outvector);
                        bw.Close();

                        fs.Close();
                }
            }
            catch
            {
            }

            // Exceptions are swallowed above, so a failure leaves `result` as far as it got,
            // possibly empty. The user sees it after the fixed "Error uploading report" text.
            if (retcode != ErrorLog.Success)
            {
                mainapp.renmerel.ShowMessageBox(hWnd,
                                    MessageBoxType.Warning,
                                    MessageBoxButton.OK,
                                    "Error uploading report\n\n" + result);
                return ErrorLog.Servererror;
            }
            return retcode;
        }
        //**************************************************************************
        //
        // https certificate check - accepts only certificates without policy errors
        //
        //**************************************************************************
        public bool AcceptAllCertifications(
            object sender,
            X509Certificate certification,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // Both `PostServer` and `UploadFileServer` install this method as the callback.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        #endregion


        //**************************************************************************
        #region SOLNEREX
        //**************************************************************************
        //
        // convert SOLNEREXType to database id_solnerex_type
        //
        //**************************************************************************
        public int SOLNEREXType2dbID(SOLNEREXModel model)
        {
            // Models outside these six map to 0. `dbID2SOLNEREXType` reverses the mapping, so
            // `ACTIVE_SMALL` → 1 → `ACTIVE_SMALL`.
            int id=0;
            switch (model)
            {
                case SOLNEREXModel.ACTIVE_SMALL: id = 1; break;
                case SOLNEREXModel.PASSIVE_SMALL: id = 2; break;
                case SOLNEREXModel.SUB_2: id = 3; break;
                case SOLNEREXModel.SUB_4: id = 4; break;
                case SOLNEREXModel.PASSIVE_C90: id = 5; break;
                case SOLNEREXModel.ACTIVE_BIG_New: id = 6; break;
                default: break;
            }
            return id;
        }
        //
        //
        //**************************************************************************
        //
        // convert database id_solnerex_type to SOLNEREXType
        //
        //**************************************************************************
        public SOLNEREXModel dbID2SOLNEREXType(int dbID)
        {
            // Ids outside 1–6, including 0, map back to `UNKNOWN`.
            SOLNEREXModel model = SOLNEREXModel.UNKNOWN;
            switch (dbID)
            {
                case 1: model = SOLNEREXModel.ACTIVE_SMALL; break;
                case 2: model = SOLNEREXModel.PASSIVE_SMALL; break;
                case 3: model = SOLNEREXModel.SUB_2; break;
                case 4: model = SOLNEREXModel.SUB_4; break;
                case 5: model = SOLNEREXModel.PASSIVE_C90; break;
                case 6: model = SOLNEREXModel.ACTIVE_BIG_New; break;
                default: break;
            }
            return model;
        }
        /// <summary>
        /// Gives the firmware-type text stored in the database, which `PostServer` uses for
        /// `ServerMsg_HWFix_FWTYPE`. Any type not listed, including `Unknown`, becomes "FW1".
        /// </summary>
        private string FWType2dbString(FWType type)
        {
            string db_str = "FW1";
            if (type == FWType.NOS)
                db_str = "NOS";
            else if (type == FWType.NMA)
                db_str = "NMA";
            else if (type == FWType.ANC)
                db_str = "NANC";
            else if (type == FWType.BTAudio)
                db_str = "NOSBT";
            else if (type == FWType.Audio3D)
                db_str = "NA3D";
            else if (type == FWType.SOLNEREX_Spk)
                db_str = "NHDLS";
            else if (type == FWType.SOLNEREX_Sub)
                db_str = "NHDSB";
            else if (type == FWType.NOSwFIRIN)
                db_str = "NINFI";

            else if (type == FWType.NOSANC)
                db_str = "NOS ANC";
            else if (type == FWType.NMAANC)
                db_str = "NMA ANC";
            return db_str; 
        }
        #endregion
        //**************************************************************************
        #region CREATE .SOLNEREX
        //**************************************************************************
        //
        // checks the file header for reference
        //
        //**************************************************************************
        public bool CheckFileHeader(string filename, string refrence)
        {
            FileStream fs=null; BinaryReader br=null; bool retcode = false;
            // The file is opened outside the try block, so a missing or locked file throws to the
            // caller instead of returning false.
            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            if (fs != null)
            {
                br = new BinaryReader(fs);
                if (br != null)
                {
                    try
                    {
                        // The three file constants are compared one char per character, decoded by
                        // `BinaryReader`'s default encoding. A shorter file reads fewer chars, and
                        // `SequenceEqual` then returns false.
                        if (refrence == SOLNEREX_FILECONST || refrence == BT_FILECONST || refrence == NKAU_FILECONST)   //normal text
                        {
                            int reflen = refrence.Length;
                            retcode = br.ReadChars(reflen).SequenceEqual(refrence.ToCharArray());
                        }
                        else
                        {
                            // Any other reference reads twice as many chars.
                            // `Utility.TCHAR2String` builds a string of the reference's length
                            // from them, and that string is compared with the reference.
                            string csResult = String.Empty;
                            int reflen = refrence.Length;
                            Utility.TCHAR2String(br.ReadChars(2 * reflen), reflen, ref csResult);
                            retcode = csResult == refrence;
                        }
                    }
                    catch { }
                }
            }
            // The reader and stream are closed on every path that gets past the open.
            if (br != null) br.Close();
            if(fs != null) fs.Close();
            return retcode;
        }
        #endregion

        /// <summary>
        /// Fills `curr_solnerex_hwfixval`, `curr_solnerex_original_type`,
        /// `curr_solnerex_actual_type` and the speaker serial from the server. It returns true once
        /// at least one record of the `HWFix_ID` reply is parsed.
        /// </summary>
        public bool GetDataBaseInfo(Page ref_hwnd, bool ServerON, ulong sn, ref string speakerSN)
        {
            bool retcode = false;
            string resInfo = string.Empty;
            byte[] bytebuffer = null;

            string snstring = string.Empty;
            Utility.CreateSNString(sn, ref snstring);
            // `speakerSN` is cleared first, so a failed lookup or a reply without a loudspeaker
            // pair leaves it empty.
            speakerSN = string.Empty;

            object[] dataarg = { snstring };
            string result = String.Empty;
            // `&&` short-circuits, so the `HWFix_ID` byte request is sent only after `GETMAC2`
            // succeeds. Both use the same one-element argument holding the serial string.
            if ((PostServer(ref_hwnd, ServerON,
                 ServerMsgType.ServerMsg_GETMAC2, dataarg, ref result, ref bytebuffer) == ErrorLog.Success) &&
            (PostServer(ref_hwnd, ServerON,
                    ServerMsgType.ServerMsg_HWFix_ID, dataarg, ref resInfo, ref bytebuffer) == ErrorLog.Success))
            {
                // The byte reply is widened one byte per char into a string before parsing.
                char[] charinfobufferber = new char[bytebuffer.Length];
                for (int i = 0; i < bytebuffer.Length; i++)
                {
                    charinfobufferber[i] = (char)bytebuffer[i];
                }
                string str1 = new string(charinfobufferber);
                // Records are delimited by braces and "&&". For example,
                // "{[hwfix]=[101][fw]=[NHDSB]}" gives one record, "[hwfix]=[101][fw]=[NHDSB]".
                string[] resinfobuffer = str1.Split(new string[] { "{", "&&", "}" }, StringSplitOptions.RemoveEmptyEntries);
                string[] splstr = { "][", "]=[" };

                foreach (string bufbyte in resinfobuffer)
                {
                    FWType fwtype = FWType.Unknown;
                    string fwver = String.Empty;

                    // Splitting that record on "][" and "]=[" gives "[hwfix", "101", "fw",
                    // "NHDSB]". Trimming the outer brackets then leaves alternating key/value
                    // pairs.
                    string[] buff = bufbyte.Split(splstr, StringSplitOptions.None);
                    int buffsize = buff.Length;
                    // `Split` always returns at least one element, so every non-empty record is
                    // parsed and sets the return value to true.
                    if (buffsize > 0)
                    {
                        //first has the '[' char at beginning
                        buff[0] = buff[0].Remove(0, 1);
                        //last has the ']' char at end
                        buff[buffsize - 1] = buff[buffsize - 1].Remove(buff[buffsize - 1].Length - 1, 1);

                        // Keys sit at even indexes with their values right after. A key at the end
                        // with no value is skipped.
                        for (int i = 0; i < buffsize; i += 2)
                        {
                            if (buff[i] == "hwfix")
                            {
                                if ((i + 1) < buffsize)
                                {
                                    // The hwfix value is read in base 2, so "101" becomes 5. Text
                                    // that is not binary throws `FormatException` out of this
                                    // method.
                                    int index = Convert.ToInt32(buff[i + 1], 2);
                                    String z = index.ToString();
                                    int val = 0;
                                    if (Int32.TryParse(z, out val))
                                        curr_solnerex_hwfixval = val;
                                }
                            }
                            else if (buff[i] == "fw")
                            {
                                if ((i + 1) < buffsize)
                                {
                                    // "NHDSB" means the subwoofer type. Every other `fw` value is
                                    // treated as the speaker type.
                                    if (buff[i + 1] == "NHDSB")
                                        fwtype = FWType.SOLNEREX_Sub;
                                    else fwtype = FWType.SOLNEREX_Spk;
                                }
                            }
                            else if (buff[i] == "fwver")
                            {
                                if ((i + 1) < buffsize)
                                {
                                    fwver = buff[i + 1];
                                }
                            }
                            else if (buff[i] == "original_type")
                            {
                                // Both type fields go through `dbID2SOLNEREXType`, so unknown ids
                                // become `UNKNOWN`. Text that is not numeric leaves the field
                                // unchanged.
                                if ((i + 1) < buffsize)
                                {
                                    int original_type = 0;
                                    if (Int32.TryParse(buff[i + 1], out original_type))
                                        this.curr_solnerex_original_type = this.dbID2SOLNEREXType(original_type);
                                }
                            }
                            else if (buff[i] == "actual_type")
                            {
                                if ((i + 1) < buffsize)
                                {
                                    int actual_type = 0;
                                    if (Int32.TryParse(buff[i + 1], out actual_type))
                                        this.curr_solnerex_actual_type = this.dbID2SOLNEREXType(actual_type);
                                }
                            }
                            else if (buff[i] == "loudspeaker")
                            {
                                if ((i + 1) < buffsize)
                                    speakerSN = buff[i + 1];
                            }


                        }
                        string mac0 = string.Empty;
                        string mac1 = string.Empty;

                        // The `GETMAC2` reply is split into ';'-separated fields. The second and
                        // third fields are taken as `mac0` and `mac1`.
                        String[] buffetm = result.Split(';');

                        if (buffetm.Length > 0)
                        {
                            int val = 0;
                            Int32.TryParse(buffetm[0], out val);
                        }
                        if (buffetm.Length > 1)
                            mac0 = buffetm[1];
                        if (buffetm.Length > 2)
                            mac1 = buffetm[2];
                        retcode = true;
                    }
                }
            }

            return retcode;
        }



        #region TASKS

        /// <summary>
        /// Runs one task item through `MainWin.CallTask`. A goto result jumps to the item whose
        /// index is stored in the current item's `Command` text, by calling this method again. Each
        /// jump adds a level of recursion.
        /// </summary>
        public async Task<ErrorLog> FW_UpdateTask(Page hWnd, DeviceParams dev, int idx_item, bool bOffline, int cmd, int lv, int wParam, object lParam, object ch, IProgress<ProgressStruct> progress, bool isLibrary = false)
        {
            XF_FWUpdaterSOLNEREX.App mainapp = Application.Current as XF_FWUpdaterSOLNEREX.App;
            ErrorLog retlog = ErrorLog.Success;
            try
            {
                // The goto status and `cntlayer` are reset before every run, including each
                // recursive jump.
                GotoStatus = GotoTaskLogStatus.JUMP_TO_NONE;
                mainapp.renmerel.MainWin.cntlayer = 0;
                int gotonum_result = -1;
                retlog = await mainapp.renmerel.MainWin.CallTask(dev, idx_item, bOffline, cmd, lv, wParam, lParam, ch,progress, isLibrary);
                // For example, a goto result on item 3 whose `Command` is "7" runs item 7 next. A
                // `Command` that is not numeric ends the run as `Cancel`.
                switch (retlog)
                {
                    // `GotoTask_Error` and `GotoTask_OK` jump the same way. Only `CallTask`
                    // decides which one is returned.
                    case ErrorLog.GotoTask_Error:
                    {
                        if (Int32.TryParse(mainapp.renmerel.MainWin.gototasklist.Items[idx_item].Command, out gotonum_result))
                            retlog = await FW_UpdateTask(hWnd, dev, gotonum_result, bOffline, cmd, lv, wParam, lParam, ch,progress, isLibrary);
                        else retlog = ErrorLog.Cancel;
                        break;
                    }
                    case ErrorLog.GotoTask_OK:
                    {
                        if (Int32.TryParse(mainapp.renmerel.MainWin.gototasklist.Items[idx_item].Command, out gotonum_result))
                            retlog = await FW_UpdateTask(hWnd, dev, gotonum_result, bOffline, cmd, lv, wParam, lParam, ch,progress, isLibrary);
                        else retlog = ErrorLog.Cancel;
                        break;
                    }

                    // `GotoTask_Exit` stops the run and reports `Cancel`. Any other result is
                    // returned unchanged.
                    case ErrorLog.GotoTask_Exit:
                    {
                        retlog = ErrorLog.Cancel;
                        break;
                    }

                    default:
                    {
                        break;
                    }

                }
            }
            catch
            {
                // Any exception, including an out-of-range `idx_item` in `gototasklist`, is
                // reported as `Cancel`.
                retlog = ErrorLog.Cancel;
            }
            return retlog;
        }

        #endregion

    }
}
