using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Zenbedex.System.CommandLine.Output;

/// <summary>
/// Describes changes of the printed output only (hidden properties); the model itself is left as
/// it is. Paths hold CLR property names, which the formatter converts with its naming policy.
/// </summary>
public class OutputTransformer
{
    private protected readonly List<ArraySegment<string>> _hiddenProperties = [];
    private protected readonly List<(ArraySegment<string> CollectionPath, ArraySegment<string> PropertyPath)> _hiddenPropertiesInCollection = [];

    public IEnumerable<ArraySegment<string>> HiddenProperties => _hiddenProperties;

    public IEnumerable<(ArraySegment<string> CollectionPath, ArraySegment<string> PropertyPath)> HiddenPropertiesInCollection => _hiddenPropertiesInCollection;

    /// <summary>
    /// The model is used only to infer its type.
    /// </summary>
    public static OutputTransformerForObject<T> For<T>(T model) => new();

    /// <summary>
    /// The transformer applies to every item of the root array.
    /// </summary>
    public static OutputTransformerForCollection<TItem> ForEach<TItem>(IEnumerable<TItem> items) => new();

    /// <summary>
    /// E.g. v => v.Properties.ProtocolVersion gives ["Properties", "ProtocolVersion"].
    /// </summary>
    private protected static ArraySegment<string> GetPropertyPath(LambdaExpression selector)
    {
        var path = new List<string>();
        var expression = selector.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : selector.Body;

        while (expression is MemberExpression member)
        {
            path.Insert(0, member.Member.Name);
            expression = member.Expression;
        }

        return path.ToArray();
    }
}

/// <summary>
/// A transformer for an output model of type T.
/// </summary>
public class OutputTransformer<T> : OutputTransformer
{
}

public class OutputTransformerForObject<T> : OutputTransformer<T>
{
    public OutputTransformerForObject<T> HideProperty(Expression<Func<T, object?>> selector)
    {
        _hiddenProperties.Add(GetPropertyPath(selector));
        return this;
    }
}

public class OutputTransformerForCollection<TItem> : OutputTransformer<IEnumerable<TItem>>
{
    public OutputTransformerForCollection<TItem> HideProperty(Expression<Func<TItem, object?>> selector)
    {
        _hiddenPropertiesInCollection.Add((ArraySegment<string>.Empty, GetPropertyPath(selector)));
        return this;
    }
}
