/*
 * A DialogAPIWebBrowser whose Behavior is always InDialog; it changes nothing else.
 */
namespace CytaRo
{
    public class DialogAPIDlgWebBrowser : DialogAPIWebBrowser
    {
        public DialogAPIDlgWebBrowser()
            : base()
        {
        }

        public override DialogAPIWebBrowser.BehaviorType Behavior { get { return DialogAPIWebBrowser.BehaviorType.InDialog; } }
    }
}
