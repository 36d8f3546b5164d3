/*
 * Renders a drag-and-drop area around Blazor's InputFile and checks chosen files against a file
 * count, a per-file size and the allowed MIME types. Accepted files are handed to the parent
 * through LoadedFilesChanged. The visible state (icon, status class, texts and disabled flag)
 * lives in private fields that SetStatus writes. Each change is also reported through
 * FilesUploadStatusChanged, so the parent can bind FilesUploadStatus. OnInitializedAsync builds
 * the accept list and the starting look from the incoming status. UploadFiles then switches to
 * Error on the first failed check, or moves through Uploading to Succsess.
 */
using torrorexModels.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace torrorex.ComponentLibrary.Components
{
    public class InputFileField : ComponentBase
    {
        private const string CssScope = "b-k3do88hqgh";

        // Für Formularfeld-CMP verwendete Parameter //
        [Parameter]
        public string Headline { get; set; }
        [Parameter]
        public string CssClass { get; set; }
        [Parameter]
        public string Name { get; set; }
        [Parameter]
        public string Id { get; set; }
        [Parameter]
        public bool AutoFocus { get; set; }
        [Parameter]
        public int? Tabindex { get; set; }
        [Parameter]
        public bool Required { get; set; }
        [Parameter]
        public bool Disabled { get; set; }
        /// <summary>
        /// UploadFiles mutates this list in place; when the parent leaves it null, files are still
        /// validated but none are stored, and null is sent back.
        /// </summary>
        [Parameter]
        public List<IBrowserFile> LoadedFiles { get; set; }
        [Parameter]
        public EventCallback<List<IBrowserFile>> LoadedFilesChanged { get; set; }
        /// <summary>
        /// Entries are MIME patterns of the form type/subtype, where the subtype may be *. Every
        /// entry needs a slash, because UploadFiles reads the part after it. Null counts as an
        /// empty list, which rejects every file.
        /// </summary>
        [Parameter]
        public List<string> AllowedFileTypes { get; set; }
        [Parameter]
        public bool Multiple { get; set; }
        /// <summary>
        /// Upper bound on files per change. It is compared directly only when Multiple is set, and
        /// it is always passed to GetMultipleFiles.
        /// </summary>
        [Parameter]
        public int MaxFiles { get; set; }
        /// <summary>
        /// Per-file limit in bytes, compared with IBrowserFile.Size; a file of exactly this size
        /// passes.
        /// </summary>
        [Parameter]
        public long MaxFileSize { get; set; }

        [Parameter]
        public UploadStatus FilesUploadStatus { get; set; }
        [Parameter]
        public EventCallback<UploadStatus> FilesUploadStatusChanged { get; set; }
        [Parameter]
        public string UploadText { get; set; }
        [Parameter]
        public string SpecificText { get; set; }

        private string _dropClass;
        private string _fileTypes;
        /// <summary>
        /// Counts dragenter events minus dragleave and drop events; for example, two enters and one
        /// leave give 1, which keeps the highlight on.
        /// </summary>
        private int _countHover;
        private string _uploadIcon;
        private string _uploadStatusClass;
        private string _uploadText;
        private string _specificText;
        /// <summary>
        /// Disables the input during the Uploading state regardless of the Disabled parameter; the
        /// render combines the two with OR.
        /// </summary>
        private bool _disabled;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            _fileTypes = string.Join(", ", AllowedFileTypes ?? new List<string>());
            // Sets the starting icon, texts and disabled flag from the incoming status; without
            // this call those fields stay null and the area renders with no icon or text.
            SetUploadStatusOnInitialize();
        }

        private async Task UploadFiles(InputFileChangeEventArgs e)
        {
            if (Multiple)
            {
                // Example: with MaxFiles 3, choosing 4 files ends here with the too-many-files
                // error, and nothing is stored.
                if (e.FileCount > MaxFiles)
                {
                    SetStatus(UploadStatus.Error, false, "warning", "upload-error",
                        "Zu viele Dateien!", $"Bitte laden Sie nicht mehr als {MaxFiles} Dateien hoch.");
                    return;
                }
            }

            // Every file is checked before any is stored, so one bad file rejects the whole
            // selection and leaves LoadedFiles untouched.
            foreach (var file in e.GetMultipleFiles(MaxFiles))
            {
                if (file.Size > MaxFileSize)
                {
                    SetStatus(UploadStatus.Error, false, "warning", "upload-error",
                        "Upload zu groß!", "Die Dateigröße einer Datei darf nicht die Maximalgröße* überschreiten!");
                    return;
                }
                bool isAllowedFileType = false;
                foreach (var fileType in AllowedFileTypes ?? new List<string>())
                {
                    var allowedType = fileType.Split("/")[0];
                    var allowedSubtype = fileType.Split("/")[1];
                    if (allowedType != file.ContentType.Split("/")[0])
                        continue;
                    if (allowedSubtype == "*" || allowedSubtype == file.ContentType.Split("/")[1])
                        isAllowedFileType = true;
                }
                if (!isAllowedFileType)
                {
                    SetStatus(UploadStatus.Error, false, "warning", "upload-error",
                        "Falscher Dateityp!", "Nur erlaubte Dateitypen verwenden.*");
                    return;
                }
            }

            SetStatus(UploadStatus.Uploading, true, "hourglass_empty", "upload-progress", 
                "Daten werden verarbeitet...", "");

            // The parent is first sent an empty list, and then the same LoadedFiles instance once
            // the new files have been appended to it.
            await LoadedFilesChanged.InvokeAsync(new List<IBrowserFile>());
            var fileNames = new List<string>();
            foreach (var file in e.GetMultipleFiles(MaxFiles))
            {
                fileNames.Add(file.Name);
                // Adds to the parameter list as it stands at this point; a null list receives
                // nothing.
                LoadedFiles?.Add(file);
            }

            await LoadedFilesChanged.InvokeAsync(LoadedFiles);

            SetStatus(UploadStatus.Succsess, false, "task", "upload-success",
                "Erfolgreich hochgeladen:", string.Join(", ", fileNames));
        }

        private void HandleDragEnter()
        {
            _countHover++;
            _dropClass = "drag-enter";
        }

        private void HandleDragLeave()
        {
            _countHover--;
            // The highlight is cleared only when the count returns to zero, so a leave that
            // follows a second enter keeps it.
            if (_countHover == 0)
                _dropClass = string.Empty;
        }

        /// <summary>
        /// Keeps the shown state in fields, so the next render of the parent does not overwrite
        /// it with its own parameter values.
        /// </summary>
        private void SetStatus(UploadStatus filesUploadStatus, bool disabled = false, string uploadIcon = "",
            string uploadStatusClass = "", string text = "", string specificText = "")
        {
            FilesUploadStatus = filesUploadStatus;
            _disabled = disabled;
            _uploadIcon = uploadIcon;
            _uploadStatusClass = uploadStatusClass;
            _uploadText = text;
            _specificText = specificText;
            FilesUploadStatusChanged.InvokeAsync(filesUploadStatus);
        }

        private void SetUploadStatusOnInitialize()
        {
            // Each known status gets a fixed icon and status class, and UploadText and
            // SpecificText replace the default texts only when they are non-empty. Any other
            // status value shows the upload_file icon with no status class.
            switch (FilesUploadStatus)
            {
                case UploadStatus.Uploading:
                    SetStatus(FilesUploadStatus, true, "hourglass_empty", "upload-progress", 
                        !string.IsNullOrEmpty(UploadText) ? UploadText : "Upload wird ausgeführt...", 
                        !string.IsNullOrEmpty(SpecificText) ? SpecificText : "");
                    break;
                case UploadStatus.Succsess:
                    SetStatus(FilesUploadStatus, false, "task", "upload-success", 
                        !string.IsNullOrEmpty(UploadText) ? UploadText : "Erfolgreich hochgeladen:",
                        !string.IsNullOrEmpty(SpecificText) ? SpecificText : "");
                    break;
                case UploadStatus.Error:
                    SetStatus(FilesUploadStatus, false, "warning", "upload-error", 
                        !string.IsNullOrEmpty(UploadText) ? UploadText : "Fehler beim Hochladen:",
                        !string.IsNullOrEmpty(SpecificText) ? SpecificText : "");
                    break;
                default:
                    SetStatus(FilesUploadStatus, false, "upload_file", "",
                        !string.IsNullOrEmpty(UploadText) ? UploadText : "Per Drag-and-Drop hinzufügen oder klicken zum Hochladen",
                        !string.IsNullOrEmpty(SpecificText) ? SpecificText : "");
                    break;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "dropArea " + CssClass + " " + _dropClass + " " + _uploadStatusClass);
            builder.AddAttribute(2, CssScope);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "for", Id);
            builder.AddAttribute(5, "class", "dropArea-content");
            builder.AddAttribute(6, CssScope);

            builder.OpenComponent<InputFile>(7);
            // name, id, accept and the other lowercase entries are not InputFile parameters, so
            // InputFile passes them on to its input element as attributes.
            builder.AddComponentParameter(8, "name", Name);
            builder.AddComponentParameter(9, "id", Id);
            builder.AddComponentParameter(10, "autofocus", AutoFocus);
            builder.AddComponentParameter(11, "tabindex", Tabindex);
            builder.AddComponentParameter(12, "required", Required);
            // The input is disabled when the parent asks for it, or while an upload is in
            // progress.
            builder.AddComponentParameter(13, "disabled", Disabled || _disabled);
            builder.AddComponentParameter(14, "accept", _fileTypes);
            builder.AddComponentParameter(15, "multiple", Multiple);
            builder.AddComponentParameter(16, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, UploadFiles));
            builder.AddComponentParameter(17, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragEnter));
            builder.AddComponentParameter(18, "ondragleave", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragLeave));
            // A drop ends the drag without a dragleave, so it counts as one.
            builder.AddComponentParameter(42, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragLeave));
            builder.CloseComponent();

            builder.AddMarkupContent(19, "\n        ");
            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "class", "material-symbols-rounded dropArea-icon");
            builder.AddAttribute(22, CssScope);
            builder.AddContent(23, _uploadIcon);
            builder.CloseElement();

            builder.AddMarkupContent(24, "\n        ");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "flex-column");
            builder.AddAttribute(27, CssScope);
            builder.OpenElement(28, "span");
            builder.AddAttribute(29, "class", "dropArea-text mb01e");
            builder.AddAttribute(30, CssScope);
            builder.AddContent(31, _uploadText);
            builder.CloseElement();
            builder.AddMarkupContent(32, "\n            ");
            builder.OpenElement(33, "span");
            // The detail span stays in the tree and is hidden by class when _specificText is
            // empty.
            builder.AddAttribute(34, "class", "dropArea-specifictext " + (string.IsNullOrEmpty(_specificText) ? "hidden" : ""));
            builder.AddAttribute(35, CssScope);
            builder.AddContent(36, _specificText);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.AddMarkupContent(37, "\n    \n    ");
            builder.OpenElement(38, "span");
            builder.AddAttribute(39, "class", "dropArea-title");
            builder.AddAttribute(40, CssScope);
            builder.AddContent(41, Headline);
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
