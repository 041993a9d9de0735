/*
 * Wraps a typed result with an optional row count and a list of severity-tagged messages, so that
 * a call can return data, errors, warnings and infos together. Constructors seed the list from a
 * message or leave it empty. The Has* checks scan the list by Kind. The data-contract attributes
 * let the envelope and its entries pass through DataContract serialization.
 */
namespace Utility.Comunication
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Severity of each message entry; EnumMember exposes every value to data-contract
    /// serialization.
    /// </summary>
    [Serializable]
    [DataContract()]
    public enum ResponseKind
    {
        [EnumMember()]
        Error,
        [EnumMember()]
        Info,
        [EnumMember()]
        Warning
    }

    [Serializable]
    [DataContract()]
    public class MessageResponse<TResult>
    {
        /// <summary>
        /// No code here sets this count; it stays 0 unless a caller assigns it.
        /// </summary>
        private int totalRow;

        [DataMember()]
        public int TotalRow
        {
            get { return totalRow; }
            set { totalRow = value; }
        }
        private TResult result;

        [DataMember()]
        public TResult Result
        {
            get { return result; }
            set { result = value; }
        }

        #region Exceptions
        /// <summary>
        /// Initialised at declaration so that the constructors can add to it. Assigning null
        /// through the setter makes later adds and the HasResponseKinds check throw.
        /// </summary>
        private List<MessageResponseException> m_Exceptions = new List<MessageResponseException>();
        [DataMember()]
        public List<MessageResponseException> Exceptions
        {
            get { return m_Exceptions; }
            set { m_Exceptions = value; }
        }

        /// <summary>
        /// Chains with a null message, so the list starts empty and Info is never used.
        /// </summary>
        public MessageResponse() : this(null, ResponseKind.Info)
        {
        }

        /// <summary>
        /// Null or whitespace-only messages add nothing; for example, "  " leaves the list empty.
        /// </summary>
        public MessageResponse(string responseMessage, ResponseKind responseKind)
        {
            if (!string.IsNullOrWhiteSpace(responseMessage))
            {
                Exceptions.Add(new MessageResponseException(responseMessage, responseKind));
            }
        }

        /// <summary>
        /// Adds an Error entry even when the message is null or empty. When TResult is string, new
        /// MessageResponse&lt;string&gt;("x") resolves to this constructor, not to the result one,
        /// because C# prefers the non-generic parameter type.
        /// </summary>
        public MessageResponse(string errorMessage)
            : this()
        {
            Exceptions.Add(new MessageResponseException(errorMessage, ResponseKind.Error));
        }

        public MessageResponse(TResult result)
            : this()
        {
            this.Result = result;
        }

        #endregion Exceptions

        #region ResponseKinds

        public bool HasErrors()
        {
            return HasResponseKinds(new[] { ResponseKind.Error });
        }

        public bool HasInfos()
        {
            return HasResponseKinds(new[] { ResponseKind.Info });
        }

        public bool HasWarnings()
        {
            return HasResponseKinds(new[] { ResponseKind.Warning });
        }

        /// <summary>
        /// True when any entry's Kind is in the given set, so HasResponseKinds(ResponseKind.Error,
        /// ResponseKind.Warning) covers both kinds. An empty set or an empty list gives false.
        /// </summary>
        public bool HasResponseKinds(params ResponseKind[] responseKind)
        {
            return Exceptions.Where(a => responseKind.Contains(a.Kind)).Count() > 0;
        }

        #endregion ResponseKinds
    }
}
