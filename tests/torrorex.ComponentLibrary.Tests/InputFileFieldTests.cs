/*
 * Exercises InputFileField with bUnit by uploading files through its inner InputFile and watching
 * its bound callbacks. RenderField builds a field that accepts images and PDFs, up to three files
 * of at most ten bytes. It records files passed on in _handedOn and every reported status in
 * _statuses. Accepted uploads must reach LoadedFilesChanged and end in Succsess. Rejected ones end
 * in Error, show a text naming the reason and pass no files on. Further cases cover the idle
 * texts, texts supplied by the parent and the drag highlight over nested enter and leave events.
 */
using System.Collections.Generic;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using torrorex.ComponentLibrary.Components;
using torrorexModels.Enums;
using Xunit;

namespace torrorex.ComponentLibrary.Tests
{
    public class InputFileFieldTests : BunitContext
    {
        /// <summary>
        /// This stays null unless LoadedFilesChanged fires, which lets the rejection cases prove
        /// that nothing was passed on.
        /// </summary>
        private List<IBrowserFile> _handedOn;
        /// <summary>
        /// Status changes are collected in order, and the assertions read the last one.
        /// </summary>
        private readonly List<UploadStatus> _statuses = new List<UploadStatus>();

        private IRenderedComponent<InputFileField> RenderField(
            UploadStatus status = UploadStatus.None, string uploadText = null)
        {
            return Render<InputFileField>(p => p
                .Add(c => c.LoadedFiles, new List<IBrowserFile>())
                .Add(c => c.LoadedFilesChanged, files => _handedOn = files)
                .Add(c => c.FilesUploadStatus, status)
                .Add(c => c.FilesUploadStatusChanged, s => _statuses.Add(s))
                .Add(c => c.UploadText, uploadText)
                .Add(c => c.AllowedFileTypes, new List<string> { "image/*", "application/pdf" })
                .Add(c => c.Multiple, true)
                .Add(c => c.MaxFiles, 3)
                .Add(c => c.MaxFileSize, 10));
        }

        private static InputFileContent File(string name, string contentType, string content = "12345")
        {
            // Builds an in-memory browser file from text, so its size is the byte length of
            // content, which is five by default.
            return InputFileContent.CreateFromText(content, name, contentType: contentType);
        }

        [Fact]
        public void UploadOfAllowedFilesHandsThemOnAndReportsSuccess()
        {
            var cut = RenderField();

            cut.FindComponent<InputFile>().UploadFiles(File("foto.webp", "image/webp"), File("brief.pdf", "application/pdf"));
            // The bound parent renders again and passes its own texts once more.
            cut.Render(p => p.Add(c => c.UploadText, null));

            // Files reach LoadedFilesChanged in upload order, and the success line lists their
            // names joined by ", ".
            Assert.Equal(new[] { "foto.webp", "brief.pdf" }, _handedOn.Select(f => f.Name));
            Assert.Equal(UploadStatus.Succsess, _statuses.Last());
            Assert.Contains("upload-success", cut.Find(".dropArea").ClassList);
            Assert.Equal("Erfolgreich hochgeladen:", cut.Find(".dropArea-text").TextContent);
            Assert.Equal("foto.webp, brief.pdf", cut.Find(".dropArea-specifictext").TextContent);
        }

        [Theory]
        [InlineData(4, "image/png", "12345", "Zu viele Dateien!")]
        [InlineData(1, "image/png", "12345678901", "Upload zu groß!")]
        [InlineData(1, "text/plain", "12345", "Falscher Dateityp!")]
        [InlineData(1, "application/zip", "12345", "Falscher Dateityp!")]
        public void RejectedUploadReportsErrorAndHandsNothingOn(int count, string contentType, string content, string text)
        {
            var cut = RenderField();

            cut.FindComponent<InputFile>().UploadFiles(
                Enumerable.Range(1, count).Select(i => File($"datei{i}", contentType, content)).ToArray());

            Assert.Null(_handedOn);
            Assert.Equal(UploadStatus.Error, _statuses.Last());
            Assert.Contains("upload-error", cut.Find(".dropArea").ClassList);
            Assert.Equal(text, cut.Find(".dropArea-text").TextContent);
        }

        [Fact]
        public void WithoutAllowedFileTypesEveryFileIsRejected()
        {
            // No AllowedFileTypes is given, so even an image within the count and size limits is
            // refused as the wrong type.
            var cut = Render<InputFileField>(p => p.Add(c => c.MaxFiles, 1).Add(c => c.MaxFileSize, 10));

            cut.FindComponent<InputFile>().UploadFiles(File("foto.png", "image/png"));

            Assert.Equal("Falscher Dateityp!", cut.Find(".dropArea-text").TextContent);
        }

        [Fact]
        public void StartingStatusUsesParentTextsOverDefaults()
        {
            // With status None and no UploadText, the field shows its own icon name and prompt.
            var idle = RenderField().Find(".dropArea");
            Assert.Equal("upload_file", idle.QuerySelector(".dropArea-icon").TextContent);
            Assert.Equal("Per Drag-and-Drop hinzufügen oder klicken zum Hochladen", idle.QuerySelector(".dropArea-text").TextContent);

            // When the parent passes Error, the parent's UploadText replaces the default text.
            var error = RenderField(UploadStatus.Error, "Server nicht erreichbar").Find(".dropArea");
            Assert.Contains("upload-error", error.ClassList);
            Assert.Equal("Server nicht erreichbar", error.QuerySelector(".dropArea-text").TextContent);
        }

        [Fact]
        public void DragHighlightStaysUntilThePointerHasReallyLeftOrDropped()
        {
            var cut = RenderField();

            // After two enters, a single leave keeps the highlight and only the second leave
            // removes it. A drop clears it without any leave.
            cut.Find("input").DragEnter();
            cut.Find("input").DragEnter();
            cut.Find("input").DragLeave();
            Assert.Contains("drag-enter", cut.Find(".dropArea").ClassList);

            cut.Find("input").DragLeave();
            Assert.DoesNotContain("drag-enter", cut.Find(".dropArea").ClassList);

            cut.Find("input").DragEnter();
            cut.Find("input").Drop();
            Assert.DoesNotContain("drag-enter", cut.Find(".dropArea").ClassList);
        }
    }
}
