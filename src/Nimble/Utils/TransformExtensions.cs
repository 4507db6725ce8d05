using System.Collections.Generic;

namespace Nimble.Utils
{
    internal static class TransformExtensions
    {
        /// <summary>
        /// Replaces each builder's token in the text, in list order.
        /// </summary>
        public static string ApplyAll(List<MessageBuilder> builders, string text)
        {
            foreach (MessageBuilder builder in builders)
            {
                text = builder.ReplaceToken(text);
            }
            return text;
        }
    }
}
