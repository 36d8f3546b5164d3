namespace torrorexModels.Enums
{
    /// <summary>
    /// Upload state of an InputFileField; None is the idle state before anything is uploaded.
    /// </summary>
    public enum UploadStatus
    {
        None,
        Uploading,
        Succsess,
        Error
    }
}
