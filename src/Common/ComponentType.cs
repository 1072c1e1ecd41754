/*
 * Kinds of page element the extractor recognises; each sheet row carries exactly one.
 */
namespace HtmlInputExtractor.Common
{
    public enum ComponentType
    {
        Label,
        Link,
        TextBox,
        Password,
        File,
        CheckBox,
        RadioButton,
        Hidden,
        Submit,
        Reset,
        Button,
        ImageButton
    }
}
