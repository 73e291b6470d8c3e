/*
 * Uploads a file to an in-process FileTransferServer with a ticket from IssueTicket, then
 * downloads it through both request types and compares the bytes. It also checks that an unknown
 * ticket throws without touching the destination, and that uploads complete from a thread running
 * a Windows Forms message loop. Each test instance starts its own server and temp folder, and
 * Dispose stops the server and deletes the folder recursively.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Weltador.Application.Docman.FileManagement;
using Weltador.Stubs.FileTransfer;
using Xunit;

namespace Weltador.Tests.Part016
{
   public class DocmanFileTransferTests : IDisposable
   {
      private readonly FileTransferServer server = FileTransferServer.Start(0);
      private readonly string dir = Path.Combine(Path.GetTempPath(), "docman-" + Guid.NewGuid().ToString("N"));

      public DocmanFileTransferTests()
      {
         Directory.CreateDirectory(dir);
      }

      public void Dispose()
      {
         server.Stop();
         Directory.Delete(dir, true);
      }

      [Fact]
      public void UploadThenDownloadWithTicket()
      {
         // The space in the name must survive, because GetFile and DownloadFile use the same name
         // on the server side.
         string source = Path.Combine(dir, "drawing 1.dwg");
         // The content mixes CRLF line ends, non-ASCII letters in UTF-8 and a line starting with
         // "--" as MIME multipart delimiters do, so a byte-for-byte match shows that none of them
         // is altered in transit.
         byte[] content = Encoding.UTF8.GetBytes("line 1\r\nline 2 äö\r\n--not a boundary\r\n");
         File.WriteAllBytes(source, content);
         string ticket = server.IssueTicket();
         var transfer = new FileTransfer(server.Url);

         Assert.True(transfer.UploadFile(source, ticket));
         Assert.Equal(content, server.GetFile("drawing 1.dwg"));

         string byPost = Path.Combine(dir, "post.dwg"), byGet = Path.Combine(dir, "get.dwg");
         Assert.True(transfer.DownloadFile("drawing 1.dwg", byPost, ticket));
         Assert.True(transfer.DownloadFile("drawing 1.dwg", byGet, ticket, FileTransfer.RequestTypes.GET));
         Assert.Equal(content, File.ReadAllBytes(byPost));
         Assert.Equal(content, File.ReadAllBytes(byGet));
      }

      [Fact]
      public void UnknownTicketIsRefusedAndLeavesTheDestinationAlone()
      {
         string source = Path.Combine(dir, "a.txt"), destination = Path.Combine(dir, "b.txt");
         File.WriteAllText(source, "x");
         File.WriteAllText(destination, "old");
         var transfer = new FileTransfer(server.Url);

         Assert.Throws<ServerRequestException>(() => transfer.UploadFile(source, "no-such-ticket"));
         Assert.Throws<ServerRequestException>(() => transfer.DownloadFile("a.txt", destination, "no-such-ticket"));
         // A refused download must leave an existing destination file exactly as it was.
         Assert.Equal("old", File.ReadAllText(destination));
      }

      [Fact]
      public void UploadsFromAWindowsThreadEnd()
      {
         // An unattended import uploads from its window's thread, which has the window's synchronization context.
         string source = Path.Combine(dir, "a.txt");
         File.WriteAllText(source, "x");
         int sent = 0;
         var thread = new Thread(() =>
         {
            var form = new System.Windows.Forms.Form();
            // The uploads run in Load, after Application.Run has put the form's synchronization
            // context on this thread; Close ends the message loop so the thread can finish.
            form.Load += (s, e) => { for (; sent < 300; sent++) new FileTransfer(server.Url).UploadFile(source, server.IssueTicket()); form.Close(); };
            System.Windows.Forms.Application.Run(form);
         });
         thread.IsBackground = true;
         thread.Start();
         // The 60-second Join turns a stalled upload into a failure that reports how many of the
         // 300 uploads finished, and IsBackground keeps a stuck thread from holding the test
         // process open.
         Assert.True(thread.Join(60000), "The uploads stopped after " + sent + ".");
      }
   }
}
