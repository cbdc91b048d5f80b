/*
 * Turns search text into a test for log records, using either one case-insensitive regular
 * expression or a small boolean query language. Parse picks the mode. Regex text is compiled once
 * with a timeout. Other text goes through Tokenize, which splits it into terms, field prefixes,
 * parentheses and operators, and then through a recursive-descent parser (ParseOr, ParseAnd,
 * ParseUnary, ParsePrimary) that builds a tree of term, AND, OR and NOT nodes. Matches evaluates
 * that tree or regex against each record, using the span accessor when the record provides one.
 * All fields are readonly, so one parsed query can be reused for many records.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace PDFShared.Classes;

/// <summary>
/// Search query with optional per-field scoping.
/// Grammar (informal):
///   term      = "(" expr ")" | scoped | quoted | bare
///   scoped    = field ":" value
///   field     = path | file | folder | type | profile | attachment | status | date
///   value     = bare | quoted
///   notted    = "-" term
///   compound  = term (OR term)*   // OR is explicit: | or the word OR
///   top       = compound (AND compound)*   // AND is implicit between terms
/// Precedence: implicit AND binds tighter than OR.
/// Examples:
///   sc_root3 nomad
///   file:crypt.dcm
///   path:archive/dev |  Failed profile:file:*.dcm
///   (path:archive OR path:backup) -nomad
/// </summary>
public sealed class LogSearchQuery
{
	#region Parsed Nodes

	/// <summary>
	/// Token kinds produced by Tokenize; operator and parenthesis tokens carry no Field or Value,
	/// only Term tokens do.
	/// </summary>
	private enum TokenKind
	{
		Term = 0,
		Or = 1,
		And = 2,
		Not = 3,
		LParen = 4,
		RParen = 5
	}

	private abstract class Node
	{
		/// <summary>
		/// Returns whether the record satisfies this subtree; composite nodes evaluate children
		/// left to right and stop early.
		/// </summary>
		public abstract bool Evaluate(ILogSearchRecord record);
	}

	private sealed class Token
	{
		public TokenKind Kind;
		public LogSearchField Field;
		public string Value;
	}

	/// <summary>Single term: either plain (substring match) or scoped to a field.</summary>
	private sealed class TermNode : Node
	{
		private readonly LogSearchField _field;
		private readonly string _value;
		private readonly Regex _wildcard;

		/// <summary>
		/// A value containing '*' or '?' is compiled once here into a regex, so Evaluate does not
		/// rebuild it per record; other values use plain substring search.
		/// </summary>
		public TermNode(LogSearchField field, string value)
		{
			this._field = field;
			this._value = value;
			if (value.IndexOf('*') >= 0 || value.IndexOf('?') >= 0)
			{
				this._wildcard = BuildWildcardRegex(value);
			}
		}

		public override bool Evaluate(ILogSearchRecord record)
		{
			// Records exposing a span are searched without allocating a string; both branches
			// apply the same wildcard-or-substring rule, and a null text is treated as empty.
			if (record is ILogSearchSpanRecord spanRecord)
			{
				ReadOnlySpan<char> span = spanRecord.GetSearchSpan(this._field);
				if (this._wildcard != null)
				{
					return this._wildcard.IsMatch(span);
				}
				// Plain terms match anywhere in the field, ignoring case: the term "dcm" matches
				// "Scan.DCM".
				return span.IndexOf(_value.AsSpan(), StringComparison.OrdinalIgnoreCase) >= 0;
			}
			string text = record.GetSearchText(this._field) ?? string.Empty;
			if (this._wildcard != null)
			{
				return this._wildcard.IsMatch(text);
			}
			return text.IndexOf(this._value, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// The regex is not anchored, so IsMatch succeeds on any substring. For example, "*.dcm"
		/// becomes ".*\.dcm" and matches any text containing ".dcm". Every other character is
		/// escaped, so characters such as '.' or '+' are matched literally.
		/// </summary>
		private static Regex BuildWildcardRegex(string pattern)
		{
			StringBuilder builder = new StringBuilder(pattern.Length + 8);
			foreach (char ch in pattern)
			{
				if (ch == '*')
				{
					builder.Append(".*");
				}
				else if (ch == '?')
				{
					builder.Append('.');
				}
				else
				{
					builder.Append(Regex.Escape(ch.ToString()));
				}
			}
			return new Regex(builder.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
		}
	}

	private sealed class OrNode : Node
	{
		private readonly Node _left;
		private readonly Node _right;

		private OrNode(Node left, Node right)
		{
			this._left = left;
			this._right = right;
		}

		/// <summary>
		/// A null operand comes from an empty or dropped subexpression; Create returns the other
		/// side instead of building a node with a null child, and returns null when both are null.
		/// </summary>
		public static Node Create(Node left, Node right)
		{
			if (left != null)
			{
				if (right != null)
				{
					return new OrNode(left, right);
				}
				return left;
			}
			return right;
		}

		public override bool Evaluate(ILogSearchRecord record)
		{
			// Short-circuits: the right side is evaluated only when the left side fails.
			if (!this._left.Evaluate(record))
			{
				return this._right.Evaluate(record);
			}
			return true;
		}
	}

	private sealed class AndNode : Node
	{
		private readonly Node _left;
		private readonly Node _right;

		private AndNode(Node left, Node right)
		{
			this._left = left;
			this._right = right;
		}

		/// <summary>
		/// Same null-collapsing rule as OrNode.Create, so "a ()" parses to just the term a.
		/// </summary>
		public static Node Create(Node left, Node right)
		{
			if (left != null)
			{
				if (right != null)
				{
					return new AndNode(left, right);
				}
				return left;
			}
			return right;
		}

		public override bool Evaluate(ILogSearchRecord record)
		{
			// The right side runs only when the left side matches; this keeps NOT and wildcard
			// terms from being evaluated needlessly.
			if (this._left.Evaluate(record))
			{
				return this._right.Evaluate(record);
			}
			return false;
		}
	}

	private sealed class NotNode : Node
	{
		private readonly Node _inner;

		public NotNode(Node inner)
		{
			this._inner = inner;
		}

		public override bool Evaluate(ILogSearchRecord record)
		{
			return !this._inner.Evaluate(record);
		}
	}

	#endregion

	#region Instance Fields

	/// <summary>
	/// Root of the boolean tree; null means the query matches every record.
	/// </summary>
	private readonly Node _root;
	private readonly Regex _regex;
	private readonly bool _isRegex;
	/// <summary>
	/// Set only when regex mode was requested and the pattern failed to compile; in that case
	/// _regex is null.
	/// </summary>
	private readonly string _regexError;

	#endregion

	#region Factory

	private static readonly LogSearchQuery EmptyInstance = new LogSearchQuery((Node)null);

	public static LogSearchQuery Empty => EmptyInstance;

	/// <summary>
	/// True only for a query that has no tree, no compiled regex and no error. A regex that failed
	/// to compile is therefore not empty, even though it has no regex.
	/// </summary>
	public bool IsEmpty
	{
		get
		{
			if (this._root == null && this._regex == null)
			{
				return this._regexError == null;
			}
			return false;
		}
	}

	public bool IsRegex => this._isRegex;

	public string RegexError => this._regexError;

	private LogSearchQuery(Node root)
	{
		this._root = root;
	}

	private LogSearchQuery(Regex regex, string regexError)
	{
		this._regex = regex;
		this._isRegex = true;
		this._regexError = regexError;
	}

	/// <summary>
	/// Whitespace-only text returns the shared Empty instance in either mode. In regex mode the
	/// whole text is one pattern with a 250 ms match timeout, and an invalid pattern yields a query
	/// whose RegexError holds the exception message.
	/// </summary>
	public static LogSearchQuery Parse(string text, bool useRegex)
    {
        if (string.IsNullOrWhiteSpace(text)) return Empty;

        if (useRegex)
        {
            try
            {
                var rx = new Regex(text,
                    RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
                    TimeSpan.FromMilliseconds(250));
                return new LogSearchQuery(rx, null);
            }
            catch (ArgumentException ex)
            {
                return new LogSearchQuery(null, ex.Message);
            }
        }

        List<Token> tokens = Tokenize(text);
        int pos = 0;
        // Parsing starts at the lowest precedence (OR). Tokens left over after the top-level parse
        // returns are ignored.
        Node root = ParseOr(tokens, ref pos);
        return new LogSearchQuery(root);
    }

	#endregion

	#region Evaluation

	public bool Matches(ILogSearchRecord record)
    {
        // A null record never matches, even for an empty query.
        if (record == null) return false;

        if (IsRegex)
        {
            // A regex-mode query whose pattern failed to compile matches every record; callers can
            // use RegexError to detect this case.
            if (_regex == null) return true;
            try
            {
                if (record is ILogSearchSpanRecord span)
                {
                    // In regex mode the pattern always runs over the All field; field prefixes
                    // have no effect.
                    return _regex.IsMatch(span.GetSearchSpan(LogSearchField.All));
                }
                return _regex.IsMatch(record.GetSearchText(LogSearchField.All) ?? string.Empty);
            }
            catch (RegexMatchTimeoutException)
            {
                // A record whose match exceeds the 250 ms timeout is treated as not matching
                // rather than failing the whole search.
                return false;
            }
        }

        // A null root matches everything. This covers text that produces no usable terms, such as
        // "-", "()" or a lone keyword such as "and".
        return _root == null || _root.Evaluate(record);
    }

	#endregion

	#region Tokenizer

	private static List<Token> Tokenize(string text)
    {
        var tokens = new List<Token>();
        int i = 0;
        int len = text.Length;
        while (i < len)
        {
            char c = text[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '(') { tokens.Add(new Token { Kind = TokenKind.LParen }); i++; continue; }
            if (c == ')') { tokens.Add(new Token { Kind = TokenKind.RParen }); i++; continue; }
            // '|' is an OR token even in the middle of a word, because the bare-value loop below
            // also stops at it: "a|b" becomes a, OR, b.
            if (c == '|') { tokens.Add(new Token { Kind = TokenKind.Or }); i++; continue; }

            // Leading `-` rule applies only to free-standing terms (e.g. `foo -bar`).
            // `file:-foo` must NOT negate because the `-` appears after a field prefix.
            if (c == '-') { tokens.Add(new Token { Kind = TokenKind.Not }); i++; continue; }

            // name: prefix?
            LogSearchField field = LogSearchField.All;
            int valueStart = i;
            // Returns i unchanged unless a known field name plus ':' starts here; then i moves
            // past the colon and the value is read from there.
            int fieldEnd = TryReadField(text, i, out LogSearchField parsedField);
            if (fieldEnd > i)
            {
                field = parsedField;
                i = fieldEnd;
            }

            // quoted value
            if (i < len && text[i] == '"')
            {
                int close = text.IndexOf('"', i + 1);
                string quoted;
                // An unterminated quote takes the rest of the text as the value. Quoted values
                // skip the keyword check, so "or" in quotes is searched as a word.
                if (close < 0) { quoted = text.Substring(i + 1); i = len; }
                else { quoted = text.Substring(i + 1, close - i - 1); i = close + 1; }
                tokens.Add(new Token { Kind = TokenKind.Term, Field = field, Value = quoted });
                continue;
            }

            // bare value up to whitespace, paren or pipe
            int valueBodyStart = i;
            while (i < len)
            {
                char cc = text[i];
                if (char.IsWhiteSpace(cc) || cc == '(' || cc == ')' || cc == '|') break;
                i++;
            }
            string body = text.Substring(valueBodyStart, i - valueBodyStart);

            if (field == LogSearchField.All && valueBodyStart != valueStart)
            {
                body = text.Substring(valueStart, i - valueStart);
            }

            // Keywords are recognised only in bare, unscoped terms and in any letter case, so "OR"
            // is an operator while "path:or" is a term.
            if (field == LogSearchField.All && TryParseKeyword(body, out TokenKind kwType))
            {
                tokens.Add(new Token { Kind = kwType });
                continue;
            }

            tokens.Add(new Token { Kind = TokenKind.Term, Field = field, Value = body });
        }
        return tokens;
    }

	/// <summary>
	/// Only letters may precede the colon. An unknown name such as "foo:bar" or "c:\x" returns
	/// start, so the whole token becomes a bare term over All.
	/// </summary>
	private static int TryReadField(string text, int start, out LogSearchField field)
    {
        field = LogSearchField.All;
        int i = start;
        while (i < text.Length && (char.IsLetter(text[i])))
        {
            i++;
        }
        if (i > start && i < text.Length && text[i] == ':')
        {
            string name = text.Substring(start, i - start);
            if (TryParseField(name, out field))
            {
                return i + 1;
            }
            field = LogSearchField.All;
        }
        return start;
    }

	private static bool TryParseKeyword(string word, out TokenKind kind)
    {
        switch (word.ToLowerInvariant())
        {
            case "and": kind = TokenKind.And; return true;
            case "or": kind = TokenKind.Or; return true;
            case "not": kind = TokenKind.Not; return true;
            default: kind = TokenKind.Term; return false;
        }
    }

	private static bool TryParseField(string name, out LogSearchField field)
    {
        switch (name.ToLowerInvariant())
        {
            case "path": field = LogSearchField.Path; return true;
            case "file": field = LogSearchField.File; return true;
            case "folder": field = LogSearchField.Folder; return true;
            case "profile": field = LogSearchField.Profile; return true;
            case "type": field = LogSearchField.Type; return true;
            case "attachment": field = LogSearchField.Attachment; return true;
            case "status": field = LogSearchField.Status; return true;
            case "date": field = LogSearchField.Date; return true;
            default: field = LogSearchField.All; return false;
        }
    }

	#endregion

	#region Parser

	/// <summary>
	/// Each operand is an AND chain, which makes AND bind tighter: "a b | c" parses as (a AND b) OR
	/// c.
	/// </summary>
	private static Node ParseOr(List<Token> tokens, ref int pos)
    {
        Node left = ParseAnd(tokens, ref pos);
        while (pos < tokens.Count && tokens[pos].Kind == TokenKind.Or)
        {
            pos++;
            Node right = ParseAnd(tokens, ref pos);
            left = OrNode.Create(left, right);
        }
        return left;
    }

	private static Node ParseAnd(List<Token> tokens, ref int pos)
    {
        Node left = ParseUnary(tokens, ref pos);
        // Adjacent terms, '(' and NOT tokens are joined by an implicit AND; an explicit AND
        // keyword is consumed and then treated the same way.
        while (pos < tokens.Count)
        {
            TokenKind kind = tokens[pos].Kind;
            if (kind == TokenKind.And)
            {
                pos++;
                Node right = ParseUnary(tokens, ref pos);
                left = AndNode.Create(left, right);
            }
            else if (kind == TokenKind.Term || kind == TokenKind.LParen || kind == TokenKind.Not)
            {
                Node right = ParseUnary(tokens, ref pos);
                left = AndNode.Create(left, right);
            }
            else
            {
                break;
            }
        }
        return left;
    }

	private static Node ParseUnary(List<Token> tokens, ref int pos)
    {
        if (pos < tokens.Count && tokens[pos].Kind == TokenKind.Not)
        {
            pos++;
            // Repeated negations nest, so "- - a" evaluates like a. A NOT with no operand is
            // dropped.
            Node inner = ParseUnary(tokens, ref pos);
            if (inner == null) return null;
            return new NotNode(inner);
        }
        return ParsePrimary(tokens, ref pos);
    }

	private static Node ParsePrimary(List<Token> tokens, ref int pos)
    {
        if (pos >= tokens.Count) return null;
        Token t = tokens[pos];
        if (t.Kind == TokenKind.LParen)
        {
            pos++;
            Node inner = ParseOr(tokens, ref pos);
            // A missing ')' is tolerated: the group simply ends at the end of the input.
            if (pos < tokens.Count && tokens[pos].Kind == TokenKind.RParen)
            {
                pos++;
            }
            return inner;
        }
        if (t.Kind == TokenKind.Term)
        {
            pos++;
            // Empty values, such as "" or a bare "file:", produce no node, and the surrounding
            // And/Or factories drop them.
            if (!string.IsNullOrEmpty(t.Value))
                return new TermNode(t.Field, t.Value);
            return null;
        }
        // An operator or ')' found where an operand was expected is consumed and yields null. For
        // example, in "a | | b" the second '|' is skipped and the query becomes a OR b.
        pos++;
        return null;
    }

	#endregion
}
