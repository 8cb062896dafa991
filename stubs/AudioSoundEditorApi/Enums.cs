// Stand-in for the sound editor engine AudioSoundEditorApi: the values of its enumerations that
// Carmen uses. Names that mean one thing share a number.
namespace AudioSoundEditorApi
{
    public enum enumErrorCodes
    {
        ERR_NOERROR = 0,
        ERROR_NONE = ERR_NOERROR,
        ERR_FILE_NOT_FOUND = -1,
        ERR_NO_SOUND_LOADED = -2,
        ERR_INVALID_INDEX = -3,
        ERR_WRITE = -4,
        euUnableCreateMemory = -5
    }

    public enum enumEncodingFormats
    {
        ENCODING_FORMAT_NOCHANGE = 0,
        ENCODING_FORMAT_WAV = 1,
        ENCODING_FORMAT_MP3 = 2,
        mp3 = ENCODING_FORMAT_MP3
    }

    public enum enumMp3EncodeModes
    {
        MP3_ENCODE_CBR = 0,
        emmCBR = MP3_ENCODE_CBR,
        MP3_ENCODE_MODE_JOINT_STEREO = 1
    }

    public enum enumTagFields
    {
        TITLE = 0,
        TAG_FIELD_TITLE = TITLE,
        ARTIST = 1,
        GENRE = 2,
        YEAR = 3
    }

    public enum enumOperationsWithPercentage
    {
        OPERATION_LOADING = 0,
        OPERATION_WAVEFORM_ANALYSIS = 1,
        OPERATION_EXPORTING = 2,
        OPERATION_COMPOSING = 3
    }

    public enum enumSoundEditCommands
    {
        CMD_LOAD = 0,
        CMD_EXPORT = 1
    }

    public delegate void CallbackPercentage(enumOperationsWithPercentage nOperation, short nPercentage);
}
