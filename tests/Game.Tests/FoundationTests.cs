/*
 * Tests the build's own foundations. It checks the CSV table reader on inline bytes and on every
 * shipped table, and the binary wire format through an encode-decode round trip and a fixed
 * request frame. It also checks QR codes by reading them back, the notification facade's delivery
 * and teardown, collider depth adjustment, and the game socket against a local TCP listener. The
 * socket test moves the engine loop through Pump and feeds the client hand-built reply frames from
 * ReplyFrame. Dispose tears down the facade singleton and the engine loop after each test, so one
 * test's state does not reach the next.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using GalleNo;
using Game.FrameWork.Interfaces;
using UnityEngine;
using Xunit;
using ZXing;

namespace Game.Tests
{
	/// <summary>The build's own parts: the table reader, the wire format, the QR code, the facade and the socket.</summary>
	public class FoundationTests : IDisposable
	{
		public void Dispose()
		{
			AppFacade.DestroyInstance();
			EngineLoop.Shutdown();
		}

		[Fact]
		public void Csv_reader_reads_quoted_cells_escaped_quotes_and_short_rows()
		{
			// Row 1's desc holds a comma and doubled quotes. Row 2's desc spans a line break, and
			// that row lacks the n cell. Row 3 ends on an empty n. The header row is not counted,
			// so GetNum is 3.
			byte[] csv = Encoding.UTF8.GetBytes("id,desc,n\n1,\"a, \"\"b\"\"\",5\n2,\"two\nlines\"\n3,x,\n");
			CSVReader reader = new CSVReader(csv);
			Assert.Equal(3, reader.GetNum());
			Assert.Equal("a, \"b\"", reader.GetTableValue(1, "desc"));
			Assert.Equal("two\nlines", reader.GetTableValue(2, "desc"));
			// A missing cell in a short row reads as an empty string, while a column the header
			// never names reads as null.
			Assert.Equal(string.Empty, reader.GetTableValue(2, "n"));
			Assert.Null(reader.GetTableValue(1, "missing"));
		}

		[Fact]
		public void Every_table_loads_from_resources()
		{
			foreach (string name in new[] { "lang", "role", "errorCode", "httpErrorCode", "skin", "season", "touhuan", "itemShop", "shareDesc", "newSign", "signCountReward", "activity", "equip", "weapons", "NormalBox", "magicBox" })
			{
				CSVReader reader = new CSVReader(name, Resources.Load("CSV/" + name));
				Assert.True(reader.GetNum() > 0, name);
			}
		}

		[Fact]
		public void A_reply_with_a_struct_list_survives_encode_and_decode()
		{
			List<StMailList> mails = new List<StMailList> { new StMailList(7L, "Hello 世界", 1, 1, 0, 1700000000000L), new StMailList(8L, "", 0, 0, 0, 2L) };
			GBinaryWriter w = BinaryProtocol.EncodeRemoteStruct(new GBinaryWriter(), new GS2CGetMailListBack(mails, 3));
			GS2CGetMailListBack back = (GS2CGetMailListBack)BinaryProtocol.DecodeRemoteStruct(new GBinaryReader(w.buff.ToArray()), new GS2CGetMailListBack());
			Assert.Equal(3, back.mailState);
			Assert.Equal(2, back.mailList.Count);
			Assert.Equal("Hello 世界", back.mailList[0].title);
			Assert.Equal(1700000000000L, back.mailList[0].createTime);
			Assert.Equal(8L, back.mailList[1].id);
		}

		[Fact]
		public void A_request_frame_has_type_length_flag_id_and_body()
		{
			byte[] frame = BinaryProtocol.EncodeRemoteMessage(new C2GSLoginAsk(1234567890123L, "ab"));
			// The bytes follow the request layout Peer.Send in LobbyTests writes: a type byte, an
			// i32 length, an i32 zip flag, an i16 message id, then the encoded body, with integers
			// high byte first.
			Assert.Equal(new byte[] { 0, 0, 0, 0, 18, 0, 0, 0, 0, 0, 200, 0, 0, 1, 31, 113, 251, 4, 203, 0, 2, 97, 98 }, frame);
		}

		[Fact]
		public void Qr_codes_read_back_as_the_url()
		{
			string url = "http://127.0.0.1:18080/share?id=42";
			foreach (Texture2D tex in new[] { QRCode.CreatQRCode(200, 200, url), QRCode.CreatQRCodeWithLog(url) })
			{
				Color32[] px = tex.GetPixels32();
				// Only the red channel of each pixel is taken as the Gray8 luminance the ZXing
				// reader is given.
				byte[] lum = new byte[px.Length];
				for (int i = 0; i < px.Length; i++)
				{
					lum[i] = px[i].r;
				}
				Result r = new BarcodeReaderGeneric().Decode(new RGBLuminanceSource(lum, tex.width, tex.height, RGBLuminanceSource.BitmapFormat.Gray8));
				// Decode gives null when no code is found, so the ?. makes a failed read an
				// assertion failure rather than an exception.
				Assert.Equal(url, r?.Text);
			}
		}

		[Fact]
		public void The_facade_delivers_only_listed_types_once_over_a_snapshot()
		{
			Notices a = new Notices("x");
			// a is registered once more here; the Single assertion below checks that it still sees
			// x only once.
			Common.facade.RegisterResponder(a);
			Notices late = null;
			Notices b = new Notices("x", "y");
			// Removing a responder that was never registered must do nothing: Silent throws if it
			// is ever notified.
			Common.facade.RemoveResponder(new Silent());
			// Recorder registers itself and builds a new responder for x while x is being
			// delivered. late.Seen staying empty shows that delivery runs over the responders as
			// they were when the send began.
			Recorder adder = new Recorder(() => late = new Notices("x"));
			Common.facade.SendNotification("x", 5);
			Common.facade.SendNotification("y");
			Assert.Single(a.Seen);
			Assert.Equal(5, (int)a.Seen[0].Body);
			Assert.Equal(2, b.Seen.Count);
			Assert.Empty(late.Seen);
			Common.facade.SendNotification("nobody listens");
		}

		[Fact]
		public void A_destroyed_facade_is_replaced_by_a_fresh_one_with_its_own_models()
		{
			Common.facade.RegisterModel(MailModel.NAME, new MailModel());
			Notices old = new Notices("x");
			// After DestroyInstance, Common.facade hands out a fresh facade, and the old one's
			// models and responders are gone.
			AppFacade.DestroyInstance();
			Assert.Null(Common.facade.RetrieveModel(MailModel.NAME));
			Common.facade.SendNotification("x");
			Assert.Empty(old.Seen);
			MailModel m = new MailModel();
			Common.facade.RegisterModel(MailModel.NAME, m);
			Assert.Same(m, Common.facade.RetrieveModel(MailModel.NAME));
		}

		[Fact]
		public void Collider_depths_move_by_the_adjustment_and_the_least_is_returned()
		{
			GameObject win = new GameObject("Win");
			win.AddComponent<BoxCollider>().center = new Vector3(0, 0, 0);
			GameObject child = new GameObject("Child");
			child.transform.parent = win.transform;
			child.AddComponent<BoxCollider>().center = new Vector3(0, 0, 5);
			// Each collider's z moves by 100: the window's 0 becomes the least depth, 100, which
			// is returned, and the child's 5 becomes 105.
			Assert.Equal(100f, MyTools.AdjustColliderDepth(win, 100f));
			Assert.Equal(105f, child.GetComponent<BoxCollider>().center.z);
		}

		sealed class Silent : INoticeResponder
		{
			public IList<string> NotificationList() { return new[] { "x" }; }
			public void NotifyHandler(INotification note) { throw new InvalidOperationException(); }
		}

		sealed class Recorder : INoticeResponder
		{
			readonly Action onX;
			public Recorder(Action onX) { this.onX = onX; Common.facade.RegisterResponder(this); }
			public IList<string> NotificationList() { return new[] { "x" }; }
			public void NotifyHandler(INotification note) { onX(); }
		}

		/// <summary>
		/// Builds a reply frame as the game server sends it. A type byte 0 comes first, then an i32
		/// length covering the flag, the body length, the body and the state, then those four
		/// parts. The body opens with the message id and a zero short before the struct.
		/// </summary>
		static byte[] ReplyFrame(short id, IRemoteStruct st)
		{
			GBinaryWriter body = new GBinaryWriter();
			body.WriteShort(id);
			body.WriteShort(0);
			BinaryProtocol.EncodeRemoteStruct(body, st);
			GBinaryWriter f = new GBinaryWriter();
			f.WriteByte(0);
			f.WriteInt32(4 + 4 + body.buff.Count + 4);
			f.WriteInt32(0);
			f.WriteInt32(body.buff.Count);
			f.WriteBytes(body.buff.ToArray());
			f.WriteInt32(0);
			return f.buff.ToArray();
		}

		static void Pump(Func<bool> done)
		{
			// Runs engine frames for at most five seconds and returns quietly on timeout, so
			// callers assert their condition afterwards.
			DateTime end = DateTime.UtcNow.AddSeconds(5);
			while (!done() && DateTime.UtcNow < end)
			{
				EngineLoop.Frame();
				System.Threading.Thread.Sleep(2);
			}
		}

		[Fact]
		public void The_game_socket_splits_frames_that_arrive_cut_and_joined()
		{
			// Port 0 lets the OS choose a free port, which Common.port is then set to.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Common.host = "127.0.0.1";
			Common.port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Common.is_wait_for_mm_http_back = false;
			Common.gServer = new GameObject("GameServer").AddComponent<GameServer>();
			Notices seen = new Notices("remote_notice_LoginBack", "remote_notice_PushBroadcastInfo");
			Common.gServer.SendMsg(new C2GSLoginAsk(77L, "sid"));
			System.Threading.Tasks.Task<TcpClient> accepted = listener.AcceptTcpClientAsync();
			Pump(() => accepted.IsCompleted);
			Assert.True(accepted.IsCompleted, "the game server's connect");
			using (TcpClient peer = accepted.Result)
			{
				NetworkStream s = peer.GetStream();
				// 23 bytes is the length of the login frame checked in
				// A_request_frame_has_type_length_flag_id_and_body. Bytes 9 and 10 hold its
				// message id, after the type byte and two i32 fields.
				byte[] ask = new byte[23];
				int got = 0;
				Pump(() =>
				{
					while (peer.Available > 0 && got < ask.Length)
					{
						got += s.Read(ask, got, ask.Length - got);
					}
					return got == ask.Length;
				});
				Assert.Equal(200, ask[9] * 256 + ask[10]);
				byte[] login = ReplyFrame(200, new GS2CLoginBack(77L, "127.0.0.1"));
				byte[] push = ReplyFrame(604, new GS2CPushBroadcastInfo(new StBroadCast(1L, 2L, "Falcon", "hi", 3, 5L), 4));
				// The login reply is cut after three bytes, and its rest is sent joined to the
				// push frame. The client must therefore gather one frame across reads and split
				// two frames out of one read. The 50 ms sleep lets the cut piece arrive on its
				// own.
				s.Write(login, 0, 3);
				s.Flush();
				System.Threading.Thread.Sleep(50);
				byte[] rest = new byte[login.Length - 3 + push.Length];
				Array.Copy(login, 3, rest, 0, login.Length - 3);
				Array.Copy(push, 0, rest, login.Length - 3, push.Length);
				s.Write(rest, 0, rest.Length);
				Pump(() => seen.Seen.Count >= 2);
			}
			listener.Stop();
			Assert.Equal(new[] { "remote_notice_LoginBack", "remote_notice_PushBroadcastInfo" }, seen.Seen.ConvertAll(n => n.Type));
			Assert.Equal(77L, ((GS2CLoginBack)((RemoteMessageVO)seen.Seen[0].Body).MsgData).mmId);
			Assert.Equal("hi", ((GS2CPushBroadcastInfo)((RemoteMessageVO)seen.Seen[1].Body).MsgData).broadcast.content);
		}
	}
}
