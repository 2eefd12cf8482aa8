namespace Bravenia.Model
{
    // Data types of IDiscModel and IErrorEventArgs; nothing in the model reads a member of them.
    public class DiscFormatSelect
    {
    }

    public class DetailSettingInfo
    {
    }

    public class DiscTemplate
    {
    }

    public class OpenningMovieInfo
    {
    }

    public class TemplateDetailSetting
    {
    }

    public class SlideShowInfo
    {
    }

    public class ErrorEvent
    {
    }
}
