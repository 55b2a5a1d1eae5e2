/*
 * Turns a LINQ predicate over an entity into a SQL condition string and a table of named values to
 * bind. The constructor reads the property-to-column map from a metadata object. Convert then
 * walks the predicate body recursively: VisitExpression dispatches on node kind to the Visit
 * methods. A direct property of the lambda parameter becomes its column name, while constants and
 * captured variables are evaluated immediately and replaced by @pN placeholders whose values go
 * into the shared parameter dictionary. Enum values are bound by member name rather than by
 * number, and the LIKE branches rewrite their bound search strings in place after visiting them.
 */
using System.Collections;
using System.Linq.Expressions;
using ReportingApp.Infrastructure.Data;

namespace ReportingApp.Infrastructure.Helpers;

/// <summary>
/// Converts LINQ expressions to SQL WHERE clauses with parameterized queries
/// </summary>
public class ExpressionToSqlConverter
{
    /// <summary>
    /// Maps entity property name to column name; filled once in the constructor and read only by
    /// VisitMember.
    /// </summary>
    private readonly Dictionary<string, string> _columnMappings;
    private readonly Dictionary<string, object?> _parameters = new();
    /// <summary>
    /// Next placeholder number; each bound value takes the current number and increments it, so
    /// names stay unique for the life of the instance.
    /// </summary>
    private int _parameterIndex;

    /// <summary>
    /// Accepts any object with a Columns property; if it has none, or Columns is not a
    /// Dictionary&lt;string, ColumnMetadata&gt;, the map stays empty and every entity property in a
    /// predicate then throws in VisitMember.
    /// </summary>
    public ExpressionToSqlConverter(dynamic metadata)
    {
        _columnMappings = new Dictionary<string, string>();
        
        // Extract column mappings from metadata
        var columnsProperty = metadata.GetType().GetProperty("Columns");
        if (columnsProperty != null)
        {
            var columns = columnsProperty.GetValue(metadata) as Dictionary<string, ColumnMetadata>;
            if (columns != null)
            {
                foreach (var kvp in columns)
                {
                    _columnMappings[kvp.Key] = kvp.Value.ColumnName;
                }
            }
        }
    }

    public (string SqlCondition, Dictionary<string, object?> Parameters) Convert<T>(Expression<Func<T, bool>> predicate)
    {
        var body = predicate.Body;
        var sqlCondition = VisitExpression(body);
        return (sqlCondition, _parameters);
    }

    private string VisitExpression(Expression expression)
    {
        return expression switch
        {
            BinaryExpression binary => VisitBinary(binary),
            MethodCallExpression method => VisitMethod(method),
            MemberExpression member => VisitMember(member),
            ConstantExpression constant => VisitConstant(constant),
            UnaryExpression unary => VisitUnary(unary),
            _ => throw new NotSupportedException(
                $"Expression type {expression.NodeType} is not supported. " +
                "Supported operations: ==, !=, &&, ||, >, <, >=, <=, Contains, StartsWith, EndsWith")
        };
    }

    private string VisitBinary(BinaryExpression binary)
    {
        // Debug logging for enum detection
        Console.WriteLine($"🔍 VisitBinary: Left={binary.Left.NodeType} (Type={binary.Left.Type.Name}), Right={binary.Right.NodeType} (Type={binary.Right.Type.Name})");
        
        // Handle enum comparisons - check if left is Convert(PropertyAccess) and right is Constant(null or enum)
        if (binary.Left is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } convertExpr
            && convertExpr.Operand is MemberExpression memberExpr
            && memberExpr.Expression?.NodeType == ExpressionType.Parameter)
        {
            // An enum property compared with an enum literal appears as Convert(x.Prop) == integer
            // constant, so the constant holds a number and Enum.GetName maps it back to the member
            // name, e.g. 1 becomes "Active" when that member's value is 1. Other shapes, such as a
            // captured enum variable on the right, fall through to the general path, where
            // VisitUnary and VisitMember also bind the name.
            var memberType = memberExpr.Type;
            if (memberType.IsEnum)
            {
                Console.WriteLine($"🔍 VisitBinary: Detected enum comparison on {memberExpr.Member.Name} (Type={memberType.Name})");
                var sqlColumn = VisitMember(memberExpr);
                
                // Right side should be a constant - convert to enum string name instead of numeric value
                if (binary.Right is ConstantExpression { Value: not null } enumConst)
                {
                    var enumName = Enum.GetName(memberType, enumConst.Value);
                    var paramName = $"@p{_parameterIndex++}";
                    _parameters[paramName] = enumName;
                    
                    Console.WriteLine($"🔍 VisitBinary: Converted enum value {enumConst.Value} to string '{enumName}'");
                    
                    // Ordering operators on an enum throw here instead of reaching the general
                    // path.
                    return binary.NodeType switch
                    {
                        ExpressionType.Equal => $"{sqlColumn} = {paramName}",
                        ExpressionType.NotEqual => $"{sqlColumn} != {paramName}",
                        _ => throw new NotSupportedException($"Binary operator {binary.NodeType} with enum is not supported")
                    };
                }
            }
        }
        
        // Left is visited before right, so placeholder numbers follow source order.
        var left = VisitExpression(binary.Left);
        var right = VisitExpression(binary.Right);

        // = NULL is never true in SQL, so a comparison with null becomes IS NULL or IS NOT NULL.
        var nullOnLeft = _parameters.TryGetValue(left, out var leftValue) && leftValue == null;
        // A null literal is bound like any other value, so each side's text is looked up among the
        // placeholders to find it. Example: x.Date == null gives "date IS NULL"; the null
        // parameter stays in the dictionary but is not referenced.
        if (binary.NodeType is ExpressionType.Equal or ExpressionType.NotEqual
            && (nullOnLeft || _parameters.TryGetValue(right, out var rightValue) && rightValue == null))
        {
            var operand = nullOnLeft ? right : left;
            return binary.NodeType == ExpressionType.Equal ? $"{operand} IS NULL" : $"{operand} IS NOT NULL";
        }

        // AND and OR results are parenthesized so nested predicates keep their grouping when
        // combined with NOT or with the other operator.
        return binary.NodeType switch
        {
            ExpressionType.Equal => $"{left} = {right}",
            ExpressionType.NotEqual => $"{left} != {right}",
            ExpressionType.GreaterThan => $"{left} > {right}",
            ExpressionType.GreaterThanOrEqual => $"{left} >= {right}",
            ExpressionType.LessThan => $"{left} < {right}",
            ExpressionType.LessThanOrEqual => $"{left} <= {right}",
            ExpressionType.AndAlso => $"({left} AND {right})",
            ExpressionType.OrElse => $"({left} OR {right})",
            _ => throw new NotSupportedException($"Binary operator {binary.NodeType} is not supported")
        };
    }

    private string VisitMethod(MethodCallExpression method)
    {
        // String Contains is a string search; the value stays a parameter and is concatenated with
        // wildcards inside SQL.
        if (method.Method.Name == "Contains" && method.Object?.Type == typeof(string))
        {
            // String.Contains(value) -> column LIKE '%value%'
            var columnExpr = VisitExpression(method.Object);
            var valueExpr = VisitExpression(method.Arguments[0]);
            // Escaping runs after binding and rewrites the stored string in place; if the argument
            // is a column rather than a value, no string entry is found and nothing changes.
            EscapeLikeWildcards(valueExpr);
            return $"{columnExpr} LIKE CONCAT('%', {valueExpr}, '%')";
        }

        // This matches StartsWith on any instance type, not only strings; the same holds for
        // EndsWith below.
        if (method.Method.Name == "StartsWith" && method.Object != null)
        {
            var columnExpr = VisitExpression(method.Object);
            var valueExpr = VisitExpression(method.Arguments[0]);
            EscapeLikeWildcards(valueExpr);
            return $"{columnExpr} LIKE CONCAT({valueExpr}, '%')";
        }

        if (method.Method.Name == "EndsWith" && method.Object != null)
        {
            var columnExpr = VisitExpression(method.Object);
            var valueExpr = VisitExpression(method.Arguments[0]);
            EscapeLikeWildcards(valueExpr);
            return $"{columnExpr} LIKE CONCAT('%', {valueExpr})";
        }

        // Static Contains with two arguments, such as Enumerable.Contains(list, x), and a
        // collection's own Contains(x), such as List.Contains, become an IN list.
        if (method.Method.Name == "Contains" && (method.Object != null || method.Arguments.Count == 2))
        {
            // Collection.Contains(item) -> item IN (...)
            var collectionExpr = method.Object ?? method.Arguments[0];
            // The item is visited before the collection is read, so when it is a value rather than
            // a column it takes the lower placeholder number.
            var itemExpr = VisitExpression(method.Arguments[^1]);

            // The collection is compiled and evaluated once, here, and each element is bound
            // separately; this requires an expression that does not refer to the entity parameter.
            // A null or non-enumerable result skips the branch and reaches the exception below.
            // Example: ids = [3, 5] with ids.Contains(x.Id) gives "id IN (@p0, @p1)".
            var collection = Expression.Lambda(collectionExpr).Compile().DynamicInvoke() as IEnumerable;
            if (collection != null)
            {
                var items = collection.Cast<object>().ToList();
                if (items.Count == 0)
                {
                    return "1 = 0"; // Empty IN clause means false
                }

                var parameterRefs = new List<string>();
                foreach (var item in items)
                {
                    var paramName = $"@p{_parameterIndex++}";
                    _parameters[paramName] = item;
                    parameterRefs.Add(paramName);
                }

                return $"{itemExpr} IN ({string.Join(", ", parameterRefs)})";
            }
        }

        throw new NotSupportedException(
            $"Method {method.Method.Name} is not supported. " +
            "Supported methods: Contains, StartsWith, EndsWith");
    }

    /// <summary>
    /// % and _ in a bound search value match themselves, not any text or character.
    /// </summary>
    private void EscapeLikeWildcards(string paramName)
    {
        // Backslash is doubled first so the backslashes then added before % and _ are not doubled
        // again; backslash is MySQL's default LIKE escape character. Example: 50%_off becomes
        // 50\%\_off.
        if (_parameters.TryGetValue(paramName, out var value) && value is string text)
        {
            _parameters[paramName] = text.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
        }
    }

    /// <summary>
    /// Only a direct property of the lambda parameter counts as a column; any other member access
    /// is treated as a value.
    /// </summary>
    private string VisitMember(MemberExpression member)
    {
        // If it's accessing the parameter (entity property), map to column
        if (member.Expression?.NodeType == ExpressionType.Parameter)
        {
            var propertyName = member.Member.Name;
            if (_columnMappings.ContainsKey(propertyName))
            {
                return _columnMappings[propertyName];
            }
            throw new InvalidOperationException($"Property {propertyName} not found in column mappings");
        }

        // Otherwise, it's a captured variable (constant value)
        var value = Expression.Lambda(member).Compile().DynamicInvoke();
        
        // If the value is an enum, convert it to its string name instead of numeric value
        if (value != null && value.GetType().IsEnum)
        {
            value = value.ToString();
        }
        
        // A captured local or field is read at conversion time, so later changes to it do not
        // affect the bound value.
        var paramName = $"@p{_parameterIndex++}";
        _parameters[paramName] = value;
        return paramName;
    }

    /// <summary>
    /// Handles literals, including the null in x.Prop == null, which VisitBinary then turns into IS
    /// NULL.
    /// </summary>
    private string VisitConstant(ConstantExpression constant)
    {
        Console.WriteLine($"🔍 VisitConstant: Value={constant.Value}, ValueType={constant.Value?.GetType().Name}, ExpressionType={constant.Type.Name}, IsEnum={constant.Type.IsEnum}");
        
        var paramName = $"@p{_parameterIndex++}";
        var value = constant.Value;
        
        // If the constant is an enum type, convert it to its string name
        if (constant.Type.IsEnum && value != null)
        {
            // Uses the constant's declared enum type; a constant typed as object but holding a
            // boxed enum takes the ToString branch, which gives the same name for defined members.
            value = Enum.GetName(constant.Type, value);
            Console.WriteLine($"🔍 VisitConstant: Converted enum to string: {value}");
        }
        // Or if its value is an enum (boxed), convert it
        else if (value != null && value.GetType().IsEnum)
        {
            value = value.ToString();
            Console.WriteLine($"🔍 VisitConstant: Converted enum value to string: {value}");
        }
        
        _parameters[paramName] = value;
        return paramName;
    }

    private string VisitUnary(UnaryExpression unary)
    {
        if (unary.NodeType == ExpressionType.Not)
        {
            // The operand is parenthesized so a compound condition is negated as a whole.
            var operand = VisitExpression(unary.Operand);
            return $"NOT ({operand})";
        }

        // Convert nodes appear where a value is widened, such as an int constant compared with an
        // int? property; the conversion has no SQL form, so it is dropped and the operand visited,
        // except that an enum constant inside it is bound by name.
        if (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked)
        {
            // Convert boxing/unboxing
            // Check if operand is an enum constant
            if (unary.Operand.Type.IsEnum)
            {
                if (unary.Operand is ConstantExpression enumConst)
                {
                    var paramName = $"@p{_parameterIndex++}";
                    var enumValue = Enum.GetName(unary.Operand.Type, enumConst.Value);
                    _parameters[paramName] = enumValue;
                    Console.WriteLine($"🔍 VisitUnary: Converting enum {unary.Operand.Type.Name}.{enumValue} to string");
                    return paramName;
                }
            }
            return VisitExpression(unary.Operand);
        }

        throw new NotSupportedException($"Unary operator {unary.NodeType} is not supported");
    }
}
