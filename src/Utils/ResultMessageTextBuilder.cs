/*
 * Builds a single line of text from operation result messages. Messages whose level is in the
 * included set have their text passed with a ", " separator to StringHelper.GetJoinedString. A
 * prefix, given directly or taken from a provider for an object, goes in front of that text. The
 * providers below pick a fixed word for an operation, either by its runtime type or as one
 * constant.
 */
using AK.Utility;
using FilePageNavigator.Operations;
using FilePageNavigator.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FilePageNavigator.Utils
{
    public class ResultMessageTextBuilder<T>
    {
        /// <summary>
        /// Only messages whose Level is in this collection contribute text.
        /// </summary>
        private IEnumerable<LogLevel> _includeLogLevels;

        private IPrefixProvider<T> _prefixProvider = null;


        public ResultMessageTextBuilder(IEnumerable<LogLevel> includeLogLevels)
            : this(includeLogLevels, null)
        {
            
        }

        public ResultMessageTextBuilder(IEnumerable<LogLevel> includeLogLevels, IPrefixProvider<T> prefixProvider)
        {
            this._includeLogLevels = includeLogLevels;
            this._prefixProvider = prefixProvider;
        }

        /// <summary>
        /// Needs the constructor that takes a provider; without one it throws ArgumentNullException
        /// before any text is built.
        /// </summary>
        public string GetMsgText(List<IResultMessage> resultMessages, T t)
        {
            if (this._prefixProvider == null)
            {
                throw new ArgumentNullException("Не задан провайдер префикса!");
            }

            return GetMsgText(this._prefixProvider.GetPrefix(t), resultMessages);
        }

        public string GetMsgText(string prefix, List<IResultMessage> resultMessages)
        {
            // A non-empty prefix gets a separating space, so "x" becomes "x " before the message
            // text. A null prefix adds nothing when concatenated, so only the message text
            // remains.
            prefix = string.IsNullOrEmpty(prefix) ? prefix : prefix + " ";

            return prefix + StringHelper.GetJoinedString(", ",
                    resultMessages
                        .Where(rm => _includeLogLevels.Contains(rm.Level))
                        .Select(msg => msg.GeMessage()).ToArray());

        }

        public interface IPrefixProvider<T1>
        {
            string GetPrefix(T1 obj);
        }

    }

    /// <summary>
    /// Picks the prefix by the exact runtime type of the operation, covering four operation types.
    /// </summary>
    public class DefPrefixProvider : ResultMessageTextBuilder<OperationBase>.IPrefixProvider<OperationBase>
    {
        private Dictionary<Type, string> _defineDict;

        public DefPrefixProvider()
        {
            this._defineDict = new Dictionary<Type, string>(3);
            this._defineDict.Add(typeof(CopyOperation), "скопировано");
            this._defineDict.Add(typeof(MoveOperation), "перемещено");
            this._defineDict.Add(typeof(DelOperation), "удалено");
            this._defineDict.Add(typeof(CopyDelOperation), "скопировано и удалено");
        }

        public string GetPrefix(OperationBase obj)
        {
            // Any type missing from the dictionary, including a subclass of a listed type, makes
            // the indexer throw KeyNotFoundException.
            return this._defineDict[obj.GetType()];
        }
    }

    public class SimpleDelPrefixProvider : ResultMessageTextBuilder<OperationBase>.IPrefixProvider<OperationBase>
    {
        /// <summary>
        /// Returns the same prefix for every operation and ignores its argument, as
        /// RenamePrefixProvider below does.
        /// </summary>
        public string GetPrefix(OperationBase obj)
        {
            return "удалено безвозвратно";
        }
    }

    public class RenamePrefixProvider : ResultMessageTextBuilder<OperationBase>.IPrefixProvider<OperationBase>
    {
        public string GetPrefix(OperationBase obj)
        {
            return "переименовано";
        }
    }
}
