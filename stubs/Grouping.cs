// Stand-in for the grid library's grouping engine, which no registry here serves: the table
// descriptor with its expression fields and the evaluator that computes them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Grouping
{
	public class Engine
	{
		public TableDescriptor TableDescriptor { get; } = new TableDescriptor();
	}

	public class TableDescriptor
	{
		public BindingList<ExpressionFieldDescriptor> ExpressionFields { get; } = new BindingList<ExpressionFieldDescriptor>();
		public ExpressionFieldEvaluator ExpressionFieldEvaluator { get; } = new ExpressionFieldEvaluator();
	}

	public class ExpressionFieldDescriptor
	{
		internal readonly string Name, Expression;

		public ExpressionFieldDescriptor(string name, string expression)
		{
			Name = name;
			Expression = expression;
		}
	}

	public class ExpressionFieldEvaluator
	{
		public delegate string LibraryFunction(string s);

		private readonly Dictionary<string, LibraryFunction> functions = new Dictionary<string, LibraryFunction>();

		public void AddFunction(string name, LibraryFunction function)
		{
			functions[name] = function;
		}

		// Computes NAME(arg, arg, ...) for one record: [Field] takes the record's value, any other
		// argument stands as written; the function gets them joined by the culture's list separator.
		internal string Evaluate(string expression, Func<string, object> field, CultureInfo culture)
		{
			int open = expression.IndexOf('(');
			string[] args = expression.Substring(open + 1, expression.LastIndexOf(')') - open - 1).Split(',');
			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i].Trim();
				args[i] = arg.StartsWith("[") && arg.EndsWith("]") ? Convert.ToString(field(arg.Substring(1, arg.Length - 2)), culture) : arg;
			}
			return functions[expression.Substring(0, open).Trim()](string.Join(culture.TextInfo.ListSeparator, args));
		}
	}
}
