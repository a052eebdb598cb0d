/*
 * Drives Form1 against a text state file named by BTIO42_DEVICE. Each test writes lines such as
 * "PID 2928", "I1 1" or "AD1 1023", then builds and shows the form. It reads the form's private
 * controls through reflection and checks Module1's static fields. Later edits to the file, or
 * simulated device-change messages, move the form between found and not-found states. WaitFor
 * pumps messages until the expected result appears.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using btio42client;
using Xunit;

namespace btio42client.Tests
{
	public unsafe class Form1Tests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own temp file.
		/// </summary>
		private readonly string stateFile = Path.GetTempFileName();
		private Form1 form;

		public Form1Tests()
		{
			Environment.SetEnvironmentVariable("BTIO42_DEVICE", stateFile);
			// These fields are static and keep their values between tests, so they must be reset
			// here.
			Module1.Attached = 0;
			Module1.AttachedButBroken = 0;
			Module1.Mode = 0;
		}

		public void Dispose()
		{
			form?.Close();
			File.Delete(stateFile);
		}

		private void Start(string state)
		{
			// The file is written before the form is built, because the first test checks Attached
			// right after Show without waiting.
			File.WriteAllText(stateFile, state);
			form = new Form1();
			form.Show();
		}

		private T Get<T>(string name)
		{
			// GetField returns null for a wrong control name, so a misspelt name fails with
			// NullReferenceException.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private bool Checked(string name)
		{
			return Get<CheckBox>(name).Checked;
		}

		private string Status()
		{
			return Get<TextBox>("StatusBox_txtbx").Text;
		}

		private void DeviceChange(int wParam)
		{
			// Invokes the protected WndProc directly with a message aimed at the form's handle, so
			// the form reacts as if Windows had sent it.
			object[] args = { Message.Create(form.Handle, 537, (IntPtr)wParam, IntPtr.Zero) };
			typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
		}

		private void Retry(string pid)
		{
			Get<TextBox>("tbPresentPID").Text = pid;
			Get<Button>("btRetry").PerformClick();
		}

		private static void WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Polls for up to 5000 ms. DoEvents lets queued UI work on this thread run; the final
			// assert fails the test on timeout.
			while (!condition() && watch.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Assert.True(condition());
		}

		[Fact]
		public void Start_FindsTheBoardAndOpensItsHandles()
		{
			Start("PID 2928\n");

			Assert.Equal("btio42 Client", form.Text);
			Assert.Equal("2928", Get<TextBox>("tbPresentPID").Text);
			Assert.Equal(1, Module1.Attached);
			Assert.Equal(0, Module1.AttachedButBroken);
			Assert.True(Module1.WriteHandle != null && Module1.WriteHandle != (void*)(-1));
			Assert.True(Module1.ReadHandle != null && Module1.ReadHandle != (void*)(-1));
			Assert.Equal("Device found", Status());
		}

		[Fact]
		public void Retry_FindsOnlyTheBoardOfThePidTyped()
		{
			Start("PID 2928\n");

			// Neither a prefix nor an empty PID matches; only the exact PID reattaches.
			Retry("29");
			Assert.Equal(0, Module1.Attached);
			Assert.Equal("Device not detected", Status());
			Retry("");
			Assert.Equal(0, Module1.Attached);
			Assert.Equal("Device not detected", Status());
			Retry("2928");
			Assert.Equal(1, Module1.Attached);
			Assert.Equal("Device found", Status());
		}

		[Fact]
		public void DeviceChange_ClosesTheHandlesWhenTheBoardGoesAndOpensThemWhenItComes()
		{
			Start("PID 2928\n");
			void* writeHandle = Module1.WriteHandle;

			File.Delete(stateFile);
			DeviceChange(32772);
			Assert.Equal(0, Module1.Attached);
			// CloseHandle returning 0 on the old handle shows the form already closed it.
			Assert.Equal(0, Module1.CloseHandle(writeHandle));
			WaitFor(() => Status() == "Device not detected");

			File.WriteAllText(stateFile, "PID 2928\n");
			DeviceChange(32768);
			Assert.Equal(1, Module1.Attached);
			WaitFor(() => Status() == "Device found");
		}

		[Fact]
		public void Close_ClosesTheHandles()
		{
			Start("PID 2928\n");
			void* writeHandle = Module1.WriteHandle;
			void* readHandle = Module1.ReadHandle;

			form.Close();

			Assert.Equal(0, Module1.CloseHandle(writeHandle));
			Assert.Equal(0, Module1.CloseHandle(readHandle));
		}

		[Fact]
		public void Din42_ShowsTheInputsAndReadingsAndFollowsTheBoard()
		{
			Start("PID 2928\nI1 1\nI13 1\nI42 1\nAD1 1023\nAD8 7\nS1 1\n");

			WaitFor(() => Checked("cbD1") && Get<TextBox>("tbAD1").Text == "1023");
			Assert.True(Checked("cbD13"));
			Assert.True(Checked("cbD42"));
			Assert.False(Checked("cbD2"));
			Assert.False(Checked("cbD9"));
			Assert.False(Checked("CK_SO1"));
			Assert.Equal("7", Get<TextBox>("tbAD8").Text);
			Assert.Equal("0", Get<TextBox>("tbAD2").Text);

			// Dropping I1 and changing AD1 proves the form keeps rereading the board.
			File.WriteAllText(stateFile, "PID 2928\nI2 1\nAD1 256\n");
			WaitFor(() => Checked("cbD2") && !Checked("cbD1") && Get<TextBox>("tbAD1").Text == "256");
		}

		[Fact]
		public void Scn40_ScansTheMatrixAndGreysItsPinsUntilDin42()
		{
			Start("PID 2928\nI1 1\nI42 1\nS1 1\nS40 1\n");
			WaitFor(() => Checked("cbD42"));

			Get<RadioButton>("RB_SCN40").PerformClick();
			WaitFor(() => Checked("CK_SO1") && Checked("CK_SO40"));
			Assert.False(Checked("CK_SO2"));
			Assert.False(Checked("cbD42"));
			Assert.True(Checked("cbD1"));
			Assert.False(Get<CheckBox>("cbD29").Enabled);
			Assert.True(Get<CheckBox>("CK_SO1").Enabled);

			Get<RadioButton>("RB_DIN42").PerformClick();
			WaitFor(() => Checked("cbD42") && !Checked("CK_SO1"));
			Assert.True(Get<CheckBox>("cbD29").Enabled);
			Assert.False(Get<CheckBox>("CK_SO1").Enabled);
		}
	}
}
