/*
 * Static helpers used across the game: NGUI text tags and colors, bit and hash arithmetic, time,
 * number and distance formatting, NGUI panel, widget and collider depth arithmetic, child and grid
 * cleanup, local file handling under Application.persistentDataPath, and calls into an Android
 * Java helper class. Most methods stand alone. The file helpers chain: FileWrite can call
 * FileDeleteAll, which calls deleteCSVFile, and all of them delete through FileDelete while
 * swallowing exceptions. TimeFormat and WeightFormat build their results in private static fields,
 * so each call overwrites the previous value. FileIsFull reads, resets and persists the
 * Common.needCheck counter.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using System.IO;

public class MyTools
{
		public delegate void CallBack ();
		#region string

		public static string stringBold(string info)
		{
				return "[b]" + info + "[/b]";
		}

		public static string stringLine(string info)
		{
				return "[u]" + info + "[/u]";
		}

		/// <summary>
		/// Maps quality 1 to 6 to a bracketed NGUI hex color tag. Any other value falls back to the
		/// white tag.
		/// </summary>
		public static string GetColorbyQuality (int _quality)
		{
				switch (_quality) {
				case 1:
						return "[CECECE]";
				case 2:
						return "[329A37]";
				case 3:
						return "[45B6F1]";
				case 4:
						return "[D642C3]";
				case 5:
						return "[CDB43E]";
				case 6:
						return "[FF2424]";
				default:
						return "[FFFFFF]";
				}
		}

		public static string  initMsg(string msg)
		{
				msg = msg.Replace ("\n", string.Empty); 
				msg = msg.Replace ("\t", string.Empty);
				msg = msg.Replace ("\r", string.Empty);
			
				// The pattern matches any bracketed run of hex digits, including "[]" and "[b]"
				// but not "[u]" or closing tags. Every occurrence of each matched text is
				// replaced, so "[FF2424]hi" becomes "hi".
				Regex RGX = new Regex ("\\[[a-fA-F0-9]*\\]");
				Match match = RGX.Match (msg);
				for (; match.Success; match = match.NextMatch ()) {
						msg = msg.Replace (match.Value,string.Empty);
				}
				return msg;
		}

		#endregion
	
		public static int BitFieldSet (int target, int idx)
		{
				// Example: BitFieldSet(5, 1) gives 7. C# masks an int shift count to its low five
				// bits, so idx 32 acts like idx 0.
				return target | (1 << idx);
		}
		
		public static int BitFieldValue (int target, int idx)
		{
				// Example: BitFieldValue(5, 2) gives 1 and BitFieldValue(5, 1) gives 0.
				return (target >> idx) & 1;
		}
		
		public static System.UInt32 BPHash (byte[] bp)
		{
				System.UInt32 hash = 0;
				// Each byte is XORed in after a 7-bit left shift, so earlier bytes are shifted out
				// after a few more bytes. {1, 2} gives (1<<7)^2 = 130, and an empty array gives 0.
				for (int n=0; n<bp.Length; n++)hash = (hash << 7) ^ bp [n];
				return hash;
		}
	
		public static int GMT ()
		{
				// Subtracts a fixed 1970-01-01 08:00 from the local clock, so the result matches
				// Unix seconds only when local time is UTC+8.
				TimeSpan ts = DateTime.Now - DateTime.Parse ("1970-1-1 8:00:00");          
				return (int)ts.TotalSeconds;               
		}
	
		/// <summary>
		/// Calculates the next UI panel depth.
		/// </summary>
		public static int CalculateNextUIPanelDepth (GameObject go)
		{
				// GetComponentsInChildren includes go itself and, by default, only active panels.
				UIPanel[] panels = go.GetComponentsInChildren<UIPanel> (); 
				int maxPanelDepth = 0;
				for (int n=0; n < panels.Length; n++) {
						if (maxPanelDepth <= panels [n].depth) {
								maxPanelDepth = panels [n].depth;
						}
				}
				// The baseline is 0, so with no panels, or only negative depths, this returns 5.
				return maxPanelDepth + 5;
		}

		/// <summary>
		/// Adjusts the panels depth.
		/// </summary>
		/// <param name="go">Go.</param>
		/// <param name="adjustment">Adjustment.</param>
		public static int AdjustPanelsDepth (GameObject go, int adjustment)
		{
				UIPanel[] panels = go.GetComponentsInChildren<UIPanel> (); 
				int maxPanelDepth = 0;
				int minPanelDepth = int.MaxValue;
				// Starts at index 1, so the first panel returned (go's own panel, if it has one)
				// keeps its depth. Each later panel is shifted by adjustment, and its sortingOrder
				// is set to match.
				for (int n = 1; n < panels.Length; n++) {
						maxPanelDepth = panels [n].depth + adjustment; 
						panels [n].depth = panels [n].depth + adjustment;
						panels [n].sortingOrder = panels [n].depth;
						if (minPanelDepth >= panels [n].depth) {
								minPanelDepth = maxPanelDepth;
						}
				}
				return minPanelDepth;
		}
	
		/// <summary>
		/// Destroys all children.
		/// </summary>
		/// <param name="go">Go.</param>
		public static void DestroyChildren (GameObject go)
		{
				while (go.transform.childCount > 0) {
						Transform trans = go.transform.GetChild (0);
						// Destroy only takes effect at the end of the frame. Detaching the child
						// first is what lowers childCount; without it, this loop would never end.
						trans.parent = null;
						GameObject.Destroy (trans.gameObject);
				}
		}
	
		public static void DestroyChildren (Transform tran)
		{
				DestroyChildren (tran.gameObject);
		}
	
		/// <summary>
		/// Destroy the specified go.
		/// </summary>
		/// <param name="go">Go.</param>
		public static void Destroy (GameObject go)
		{
				if (go == null) {
						return;
				}
				// Unparents first so the parent's child list changes at once, before the deferred
				// Destroy. ClearGrid and ClearTable depend on this.
				go.transform.parent = null;
				GameObject.Destroy (go);	
		}
	
		/// <summary>
		/// Calculates the next collider depth.
		/// </summary>
		public static float CalculateNextColliderDepth (GameObject go)
		{
				BoxCollider[] colliders = go.GetComponentsInChildren<BoxCollider> (); 
				// Despite its name, this tracks the smallest center.z, starting from 1000. With
				// centers at 5 and -2 the result is -3; with no colliders it is 999.
				float maxColliderDepth = 1000f;
				for (int n=0; n < colliders.Length; n++) {
						if (maxColliderDepth >= colliders [n].center.z) {
								maxColliderDepth = colliders [n].center.z;
						}
				}
				return maxColliderDepth - 1;
		}
	
		/// <summary>
		/// Adjusts the collider depth.
		/// </summary>
		/// <param name="go">Go.</param>
		/// <param name="adjustment">Adjustment.</param>
		public static float AdjustColliderDepth (GameObject go, float adjustment)
		{
				BoxCollider[] colliders = go.GetComponentsInChildren<BoxCollider> (); 
				float z = 0;
				float minColliderDepth = float.MaxValue;
				// With no colliders, adjustment itself is returned as the depth.
				if (colliders.Length == 0) {
						minColliderDepth = adjustment;
						return minColliderDepth;
				}
				for (int n=0; n < colliders.Length; n++) {					
						Vector3 v3 = colliders [n].center;
						z = v3.z + adjustment;
			
						// Shifts each collider's center along z. The smallest resulting z is
						// returned.
						colliders [n].center = new Vector3 (v3.x, v3.y, z);
						if (minColliderDepth >= z) {
								minColliderDepth = z;
						}
				}
				return minColliderDepth;
		}
	
		/// <summary>
		/// Formats the index of the grid.
		/// </summary>
		public static string FormatGridIndex (uint nIndex, int nStrLength = 4)
		{
				string strIndex = nIndex.ToString ();
				// Left-pads with zeros: 7 becomes "0007". Strings already at or beyond nStrLength
				// are returned unchanged.
				if (strIndex.Length < nStrLength) {
						strIndex = strIndex.PadLeft (nStrLength, '0');
				}
				return strIndex;
		}
	
		public static string FormatGridIndex (string strSourceIndex, int nStrLength = 4)
		{
				string strIndex = strSourceIndex;
				if (strSourceIndex.Length < nStrLength) {
						strIndex = strSourceIndex.PadLeft (nStrLength, '0');
				}
				return strIndex;
		}
	
		public static void SetDepth (GameObject go, int depth)
		{
				// Adds depth to the widget of every descendant, recursing through children. go's
				// own widget is not changed.
				for (int i = 0; i < go.transform.childCount; i++) {
						GameObject child = go.transform.GetChild (i).gameObject;			
						UIWidget widget = child.GetComponent<UIWidget> ();
						if (widget != null) {
								widget.depth += depth;
						}
						if (child.transform.childCount > 0) {
								SetDepth (child, depth);
						}
			
				}
		}

		public static void ClearGrid (UIGrid GridObj)
		{
				int childCount = GridObj.transform.childCount;
				for (int i=0; i<childCount; i++) {
						// Always takes child 0, because Destroy unparents each child and the next
						// one moves to index 0.
						Transform tran = GridObj.transform.GetChild (0);
						if (tran) {
								Destroy (tran.gameObject);
						}
				}
				GridObj.Reposition ();
				GridObj.repositionNow = true;
		}
	
		public static void ClearTable (UITable TableObj)
		{
				int childCount = TableObj.transform.childCount;
				for (int i=0; i<childCount; i++) {
						Transform tran = TableObj.transform.GetChild (0);
						if (tran) {
								Destroy (tran.gameObject);
						}
				}
				// Calls Reposition now and also sets repositionNow, so the table is laid out again
				// on its next update.
				TableObj.Reposition ();
				TableObj.repositionNow = true;
		}

		#region methods
	
		private static string strformat = string.Empty;

		public static float Angle360 (Vector3 from_, Vector3 to_)
		{
				// Vector3.Angle is limited to 0..180. A negative or zero cross z maps the angle
				// onto the other half, so (1,0,0) to (0,-1,0) gives 270, and identical directions
				// give 360.
				if (Vector3.Cross (from_, to_).z > 0)
						return Vector3.Angle (from_, to_);
				else
						return 360 - Vector3.Angle (from_, to_);
		}
	
		/// <summary>
		/// Gets the length of the string.
		/// </summary>
		/// <returns>The string length.</returns>
		/// <param name="str">S.</param>
		public static int getStringLength (string str)
		{
				// Encoding.Unicode is little-endian UTF-16. Each char counts 1 for its low byte,
				// plus 1 if its high byte is nonzero: "a中" gives 1 + 2 = 3.
				byte[] byteStr = System.Text.Encoding.Unicode.GetBytes (str);
				int count = 0;
				for (int i = 0; i < byteStr.GetLength(0); i++) {
						if (i % 2 == 0)
								count++;
						else if (byteStr [i] > 0) {
								count++;
						}	
				}
				return count;
		}
	
		/// <summary>
		/// Converts the type of the int to datetime.
		/// </summary>
		/// <returns>The int to datetime.</returns>
		/// <param name="time">Time.</param>
		public static DateTime ConvertIntToDatetime (long time)
		{									  

				// The parsed date has Unspecified kind, which ToLocalTime treats as UTC. time is
				// therefore Unix seconds, and the result is in local time.
				DateTime RetTime = DateTime.Parse ("1970-1-1").AddSeconds (time).ToLocalTime ();
				return RetTime;
		}
	
		private static int hour = 0;
		private static int min = 0;
		private static int sec = 0;

		/// <summary>
		/// Times the format.
		/// </summary>
		/// <returns>The format.</returns>
		/// <param name="time">Time.</param>
		public static string TimeFormat (int time)
		{
				
				strformat = string.Empty;
				hour = time / 3600;
				// Example: 3725 gives hour 1, min 2, sec 5, so "01:02:05". 125 gives "02:05",
				// because the hour part appears only when nonzero.
				min = (time - hour * 3600) / 60;
				sec = time - hour * 3600 - min * 60;

				if (hour > 0) {
						strformat += (hour < 10 ? "0" + hour : string.Empty + hour) + ":";
				}
				strformat += (min < 10 ? "0" + min : string.Empty + min) + ":";
			
				strformat += sec < 10 ? "0" + sec : string.Empty + sec;
				return strformat;
		}
	
		public static string TimeOverFormat (int time)
		{
				// Truncates to the largest whole unit: 7300 gives 2 with the hour text, and 59
				// gives 59 with the seconds text.
				if (time >= 3600) {
						return (time / 3600) + Lang.Get ("time_xiaoshi"); 
				} else if (time >= 60) {
						return (time / 60) + Lang.Get ("time_fen");
				}
				return time + Lang.Get ("time_miao");
			
		}

		//transform the time format like : 1day,20hours,10minnutes
		public static string DayFormat (int time)
		{
				// Rounds to the nearest unit rather than truncating. 30000 seconds rounds to 0
				// days but 8 hours; 20 seconds rounds to 0 minutes and is raised to 1.
				int day = Mathf.RoundToInt (time * 1f / (24 * 60 * 60));
				if (day > 0) {
						return Lang.Get ("txt_day_last", day);
				}
				int hour = Mathf.RoundToInt (time * 1f / (60 * 60));
				if (hour > 0) {
						return Lang.Get ("txt_hour_last", hour);
				}
				int min = Mathf.RoundToInt (time * 1f / (60));
				min = min == 0 ? 1 : min; 
				return Lang.Get ("txt_min_last", min);
		}

		//only allow 1h or 2 hour this kind of output
		public static string HourFormat (int time)
		{				
				// Same rounding as DayFormat without the day step, so 90000 seconds shows as 25
				// hours.
				int hour = Mathf.RoundToInt (time * 1f / (60 * 60));
				if (hour > 0) {
						return Lang.Get ("txt_hour_last", hour);
				}
				int min = Mathf.RoundToInt (time * 1f / (60));
				min = min == 0 ? 1 : min; 
				return Lang.Get ("txt_min_last", min);				
		}
	
		public static string NumFormat (float num)
		{
				string rStr = num.ToString ();
				// 1500000 becomes "150" plus the first suffix. Values up to 999999 keep their
				// plain ToString form.
				if (num > 999999 && num <= 100000000) {					
						rStr = (num * 0.0001f).ToString ("F0") + "万";			
				}
				if (num > 100000000) {					
						rStr = (num * 0.00000001f).ToString ("F0") + "亿";			
				}	
				return rStr;
		}

		private static string str_num  =  string.Empty;

		public static string WeightFormat (int weight)
		{

				str_num = weight + "m";
				// 150000 gives "150km" and 99999 gives "99999m". F0 rounds the kilometre value.
				if (weight > 99999) {
						str_num = (weight * 0.001f).ToString ("F0") + "km";
				}
				return str_num;
		}
	
		public static void copyTextTo (string copytext)
		{
				// Calls into the Android Java class named here. Unlike RefreshPhoto, any failure
				// is not caught.
				using (AndroidJavaObject jo = new AndroidJavaObject ("com.mm.kjsn.AndroidTools")) {					
						jo.Call ("copyTextToClipboard", copytext);
				}
		}
	
		public static void RefreshPhoto (string filePath)
		{
				try {
						using (AndroidJavaObject jo = new AndroidJavaObject ("com.mm.kjsn.AndroidTools")) {					
								// Exceptions are swallowed, so a failed refresh has no effect on
								// the caller.
								jo.Call ("RefreshPhoto", filePath);
						}
				} catch (System.Exception) {
				}
		}
	
		public static string GetMD5 (string myString)
		{
				var fromData = Encoding.UTF8.GetBytes (myString);
				var targetData = MD5Core.GetHash (fromData);
				string byte2String = null;
				
				// Yields 32 lowercase hex digits with the dashes removed.
				byte2String = BitConverter.ToString (targetData);
				byte2String = byte2String.Replace ("-", "");
				byte2String = byte2String.ToLower ();
				return byte2String;
		}
	
		public static void openView ()
		{
				using (AndroidJavaObject jo = new AndroidJavaObject ("com.mm.kjsn.AndroidTools")) {
						// The app quits right after handing Common.appStoreUrl to the Java helper.
						jo.Call ("JumpToView", Common.appStoreUrl);
				}
				Application.Quit ();
		}
	
		public static void FileDeleteAll ()
		{
				try {
						DirectoryInfo dir = new DirectoryInfo (Application.persistentDataPath);
						FileInfo[] fileinfo = dir.GetFiles ();
						// Only files directly in these directories are removed; subdirectories are
						// left alone.
						foreach (FileInfo file in fileinfo) {
								FileDelete (file.FullName);
						}				

						string imgCachePath = Application.persistentDataPath + "/ImageCache/";
						DirectoryInfo dir2 = new DirectoryInfo (imgCachePath);
						// GetFiles throws if ImageCache is missing. The catch then skips
						// deleteCSVFile, so CSV files survive in that case.
						FileInfo[] fileinfo2 = dir2.GetFiles ();
						foreach (FileInfo file in fileinfo2) {
								FileDelete (file.FullName);
						}
						deleteCSVFile ();
				} catch {
				}
		}
	
		//删除csvFile文件夹下的数据
		public static void deleteCSVFile ()
		{
				try {
						string path1 = Application.persistentDataPath + "/CSVFile/";
						DirectoryInfo dir = new DirectoryInfo (path1);
						FileInfo[] fileinfo = dir.GetFiles ();
						foreach (FileInfo file in fileinfo) {
								FileDelete (file.FullName);
						}	
				} catch {
				}
		}

		public static void FileDelete (string url)
		{
				try {
						if (File.Exists (url)) {
								File.Delete (url);
						}
				} catch {
				}
		}

		public static void createFileDirectory (string path)
		{
				try {
						if (!Directory.Exists (path)) {							
								Directory.CreateDirectory (path);
						}
				} catch {
				}
		}

		public static bool IsFileExists (string path)
		{
				bool blk = false;
				try {
						blk = File.Exists (path);
				} catch {
				}
				return blk;
		}

		/// <summary>
		/// 在Android存储卡超过比例时清理掉一些时间久的图片
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="len">Length.</param>
		public static void FileIsFull (string path, int len)
		{
				try {
						bool blnFull = false;
						long needMaxSize = 80 * 1024 * 1024; //大于指定大小，就执行删除 ，单位byte
						// The directory is scanned only once the persisted counter reaches 50.
						// Otherwise the call just increments the counter.
						if (Common.needCheck >= 50) {
								blnFull = true;
						}						
						if (blnFull) {
								DirectoryInfo dir = new DirectoryInfo (path);
								
								FileInfo[] fileinfo = dir.GetFiles ();
								//按时间对文件进行排序
								List<FileInfo> fileList = new List<FileInfo> ();
								float hasUseSize = 0;
								foreach (FileInfo file in fileinfo) {	
										fileList.Add (file);
										hasUseSize += file.Length;
								}	
								// sortTimeDesc orders by ascending LastAccessTime, so the least
								// recently accessed files are deleted first, until the total drops
								// below 80 MB.
								fileList.Sort (sortTimeDesc);
								for (int j = 0; j < fileList.Count; j++) {
										FileInfo file = fileList [j];
										if (hasUseSize < needMaxSize) {
												break;
										}
										FileDelete (file.FullName);
										hasUseSize -= file.Length;		
								}								
								// Reset to 0, then incremented below, so the counter restarts at 1
								// after a scan.
								Common.needCheck = 0;
						}
						Common.needCheck += 1;
						PlayerPrefs.SetInt ("imgCheckTimes", Common.needCheck);
				} catch {
				}
		}
	
		//按时间顺序对文件排序
		private static int sortTimeDesc (FileInfo f1, FileInfo f2)
		{
				if (f1.LastAccessTime.Ticks > f2.LastAccessTime.Ticks) {
						return 1;
				} else if (f1.LastAccessTime.Ticks < f2.LastAccessTime.Ticks) {
						return -1;
				} else {
						return 0;
				}
		}
	
		public static void FileWrite (string url, byte[] writeArray)
		{										
				try {
						// FileMode.Create truncates or overwrites any existing file at url.
						using (FileStream writeFileStream = new FileStream (url, FileMode.Create)) {
								writeFileStream.Write (writeArray, 0, writeArray.Length);
								writeFileStream.Close ();
						}				
				} catch (System.Exception ex) {
						
						// Only errors whose message contains "full" wipe the cache through
						// FileDeleteAll. Any other error is dropped.
						if (ex.Message.Contains ("full")) {
								FileDeleteAll ();
						}
				}
		}
	
		public static string encode (string str)
		{
				string tmp = string.Empty;
				for (int i = 0; i < str.Length; i++) {
						// Shifts every char up by 6, so 'A' becomes 'G'. The char cast wraps
						// modulo 65536, and decode shifts down by 6 to invert it.
						tmp += ((char)(str [i] + 8 - 2));
				}
				return tmp;
		}
		
		public static string decode (string str)
		{
				string tmp = string.Empty;
				for (int i = 0; i < str.Length; i++) {
						tmp += ((char)(str [i] - 8 + 2));
				}
				return tmp;
		}

		public static bool isImgChat (string imgcontent)
		{
				bool isImg = false;
				// True only for exactly four chars of the form "//" plus a number 1 to 15, such as
				// "//07". "//00", "//16" and non-numbers fail, because a failed TryParse leaves 0.
				if (imgcontent.Length == 4) {
						bool startsWithSlashes = imgcontent.StartsWith ("//");
						if (startsWithSlashes) {
								int imgIndex = -1;
								string strIndex = imgcontent.Substring (2, 2);
								int.TryParse (strIndex, out imgIndex);
								if (imgIndex > 0 && imgIndex <= 15) {
										isImg = true;
								}
						}
				}
				return isImg;
		}
	
		//vec2 to vec3 v3.z must be 0
		public static Quaternion VecToQuaternionY_2D (Vector2 vec)
		{
				Quaternion q = Quaternion.identity;
				// Atan2(x, y) measures the heading from +y toward +x: (1, 0) gives a 90 degree
				// turn about Y.
				float h = Mathf.Atan2 (vec.x, vec.y) * Mathf.Rad2Deg;
				q = Quaternion.Euler (new Vector3 (0, h, 0));
				return q;
		}
	
		//trans Y axis to lookat the vec
		public static Quaternion VecToQuaternionY (Vector3 vec)
		{
				Quaternion q = Quaternion.identity;
				float h = Mathf.Atan2 (vec.x, vec.z) * Mathf.Rad2Deg;
				q = Quaternion.Euler (new Vector3 (0, h, 0));
				return q;
		}
	
		//trans Z axis to lookat the vec
		public static Quaternion VecToQuaternionZ (Vector3 vec)
		{
				Quaternion q = Quaternion.identity;
				float h = Mathf.Atan2 (vec.x, vec.z) * Mathf.Rad2Deg;
				// Negated so that a positive x turns the local Y axis toward +x: a vec of (1, 0,
				// 0) gives -90 about Z, which maps (0,1,0) onto (1,0,0).
				q = Quaternion.Euler (new Vector3 (0, 0, -h));
				return q;
		}
	
		//trans Z axis to lookat the vec
		public static Quaternion VecToQuaternionZ_2D (Vector2 vec)
		{
				Quaternion q = Quaternion.identity;
				float h = Mathf.Atan2 (vec.x, vec.y) * Mathf.Rad2Deg;
				q = Quaternion.Euler (new Vector3 (0, 0, -h));
				return q;
		}
		
		public static void UpdateItems<T> (UIGrid parent, List<GameObject> gridLists, IList<T> list, string prefabPath, System.Action<T,GameObject> OnSetData = null)
		{ 
				// A null list leaves the pool untouched and skips the reposition.
				if (list == null) {
						return;
				}		
				// Reuses pooled objects by index and creates new ones only when the pool is short,
				// appending them to gridLists.
				for (int j = 0; j < list.Count; ++j) {	
						GameObject item = null;					
						if (j < gridLists.Count) {						
								item = gridLists [j];
						} else {					
								item = Common.res.AddChildLocal (parent.gameObject, prefabPath);
								gridLists.Add (item);
						}																
						if (!item.gameObject.activeInHierarchy) {
								item.gameObject.SetActive (true);
						}
						if (OnSetData != null) {
								OnSetData (list [j], item.gameObject);
						}
				}
				// Surplus pooled items are hidden, not destroyed, so a later larger list can reuse
				// them.
				if (gridLists.Count > list.Count) {
						for (int j = list.Count; j < gridLists.Count; ++j) {
								GameObject item = gridLists [j];	
								item.gameObject.SetActive (false);
						}
				}
				parent.Reposition ();
				parent.repositionNow = true;
		}
	
		public static void clearGridItem (GameObject parent, List<GameObject> gridLists, UIScrollView scrollview = null)
		{
				// Empties the pool list so later UpdateItems calls do not reuse objects that are
				// being destroyed.
				gridLists.Clear ();
				DestroyChildren (parent);
				if (scrollview != null) {
						scrollview.ResetPos ();
				}
		}
	
		public static string showTimeFormat (long lastTick, long time)
		{
				long c = time - lastTick;			
				// Returns empty when time is within 300 of lastTick in either direction, or when
				// time is not positive. time is in Unix seconds.
				if (c < 300 && c > -300) {
						return string.Empty;
				}		
				if (time <= 0) {
						return string.Empty;
				}
				CultureInfo provider = CultureInfo.InvariantCulture;
				long t1 = MyTools.syslMilliSecondsTick () / 1000;
				long t2 = time;
				DateTime date_now = ConvertIntToDatetime (t1);
				DateTime date_check = ConvertIntToDatetime (t2);
				// Same day shows "HH:mm"; one or two days earlier in the same year adds a Lang
				// prefix. Across a year boundary, the full "yy.MM.dd HH:mm" form is used.
				if (date_now.Year == date_check.Year && date_now.DayOfYear == date_check.DayOfYear) {
						return date_check.ToString ("HH:mm", provider);
				} else if (date_now.Year == date_check.Year && (date_now.DayOfYear - date_check.DayOfYear == 1)) {
						return Lang.Get ("tip_zt") + date_check.ToString ("HH:mm", provider);
				} else if (date_now.Year == date_check.Year && (date_now.DayOfYear - date_check.DayOfYear == 2)) {
						return Lang.Get ("tip_qt") + date_check.ToString ("HH:mm", provider);
				} else {
						return date_check.ToString ("yy.MM.dd HH:mm", provider);
				}
		}
			
		public static long syslMilliSecondsTick ()
		{
				// Milliseconds since the Unix epoch, in UTC.
				return Convert.ToInt64 ((DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
		}	

		public static Vector3 V3RotateAround (Vector3 source, Vector3 axis, float angle)
		{
				Quaternion q = Quaternion.AngleAxis (angle, axis); 
				// Rotates about an axis through the origin: (1,0,0) turned 90 degrees about
				// Vector3.up gives (0,0,-1).
				return q * source; 
		}
		#endregion
}
