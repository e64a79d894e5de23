// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Linq.Expressions;

namespace AK.Utility.PropertyNameExtensions
{
    public static class PropertyNameExtensions
    {
        /// <summary>
        /// The name of the member that the expression reads, as in () => view.Name.
        /// </summary>
        public static string PropertyName<T>(this object obj, Expression<Func<T>> expression)
        {
            var body = expression.Body;
            var unary = body as UnaryExpression;
            if (unary != null && unary.NodeType == ExpressionType.Convert)
                body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("Выражение должно обращаться к свойству или полю", "expression");
            return member.Member.Name;
        }
    }
}
