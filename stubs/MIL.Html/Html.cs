// Stand-in for the MIL.Html parser that urlrecord calls; no registry serves it. It holds only the
// members urlrecord uses and hands the parsing on to HtmlAgilityPack.
using System.Collections.Generic;
using Agility = HtmlAgilityPack;

namespace MIL.Html
{
	public class HtmlDomainTreeParser
	{
		// HtmlAgilityPack never fails on an unbalanced closing tag, so this is honoured either way.
		public bool IgnoreUnbalancedClosing;

		public HtmlDocument Parse(string html)
		{
			Agility.HtmlDocument document = new Agility.HtmlDocument();
			document.LoadHtml(html);
			return new HtmlDocument(HtmlNode.Wrap(document.DocumentNode.ChildNodes, null));
		}
	}

	public class HtmlDocument
	{
		public readonly HtmlNodeCollection Nodes;

		internal HtmlDocument(HtmlNodeCollection nodes)
		{
			Nodes = nodes;
		}
	}

	public class HtmlNodeCollection : List<HtmlNode>
	{
		/// <summary>The text nodes of this collection, and of every element below it when searchChildren is set.</summary>
		public HtmlNodeCollection FindAllText(bool searchChildren)
		{
			HtmlNodeCollection found = new HtmlNodeCollection();
			foreach (HtmlNode node in this)
			{
				if (node is HtmlText)
					found.Add(node);
				else if (searchChildren && node is HtmlElement)
					found.AddRange(((HtmlElement)node).Nodes.FindAllText(true));
			}
			return found;
		}
	}

	public abstract class HtmlNode
	{
		public HtmlElement Parent;
		public abstract string HTML { get; }

		internal static HtmlNodeCollection Wrap(Agility.HtmlNodeCollection source, HtmlElement parent)
		{
			HtmlNodeCollection nodes = new HtmlNodeCollection();
			foreach (Agility.HtmlNode node in source)
			{
				if (node.NodeType == Agility.HtmlNodeType.Text)
					nodes.Add(new HtmlText(((Agility.HtmlTextNode)node).Text) { Parent = parent });
				else if (node.NodeType == Agility.HtmlNodeType.Element)
					nodes.Add(new HtmlElement(node, parent));
			}
			return nodes;
		}
	}

	public class HtmlText : HtmlNode
	{
		private readonly string text;

		internal HtmlText(string text)
		{
			this.text = text;
		}

		public override string HTML
		{
			get { return text; }
		}
	}

	public class HtmlElement : HtmlNode
	{
		private readonly Agility.HtmlNode node;
		public readonly HtmlNodeCollection Nodes;

		internal HtmlElement(Agility.HtmlNode node, HtmlElement parent)
		{
			this.node = node;
			Parent = parent;
			Nodes = Wrap(node.ChildNodes, this);
		}

		public override string HTML
		{
			get { return node.OuterHtml; }
		}
	}
}
