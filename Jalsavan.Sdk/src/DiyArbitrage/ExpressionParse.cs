/*
 * Converts arithmetic expressions built from + - * /, parentheses and operand tokens between infix
 * token lists, TreeNode trees and prefix token lists. An infix list is turned into a tree using an
 * operator stack and a node stack, and a pre-order walk of that tree gives prefix order. A
 * delimited prefix string can be rebuilt into a tree recursively. PrefixToInfix goes the other
 * way: it scans prefix tokens right to left, adds parentheses only where precedence needs them,
 * and returns space-separated tokens. Any token that is not exactly an operator or bracket is an
 * operand, so colon-joined tokens and negative numbers stay whole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// 表达式树
    /// </summary>
    public class TreeNode
    {
        /// <summary>
        /// Holds the operator character for inner nodes and the operand text for leaves. Leaves
        /// have no children.
        /// </summary>
        public string Value { get; set; }
        public TreeNode Left { get; set; }
        public TreeNode Right { get; set; }
    }

    /// <summary>
    /// 表达式中缀转换二叉树及前缀表达式生成方法
    /// </summary>
    public class ExpressionParse
    {
        private const char _whiteSpace = ' ';

        /// <summary>
        /// 从一个中缀表达式构建表达式树
        /// </summary>
        /// <param name="tokens">中缀表达式（数值/品种/运算符）</param>
        public static TreeNode ParseExpressionByInfix(List<string> tokens)
        {
            // 操作符栈
            Stack<Char> operatorStack = new Stack<Char>();
            // 构建树节点栈
            Stack<TreeNode> nodeStack = new Stack<TreeNode>();
            // 依次扫描expression的每一个token
            for (int i = 0; i <= tokens.Count - 1; i++)
            {
                // Tokens are trimmed and blank ones skipped, so empty entries never become
                // operands.
                var symbol = tokens[i].ToString().Trim();
                if (string.IsNullOrEmpty(symbol))
                {
                    continue;
                }
                // 如果token是一个操作符 (+ | -| * | /)
                if (ExpressionParse.IsOperator(symbol))
                {
                    // Pops while the stacked operator binds at least as tightly, which makes equal
                    // precedence left-associative. For "a - b - c" the first "-" is reduced before
                    // the second is pushed, giving (a - b) - c. A stacked "(" has precedence 0, so
                    // it stops the popping.
                    while (operatorStack.Count > 0 && ExpressionParse.GetPrecedence(operatorStack.Peek()) >= ExpressionParse.GetPrecedence(symbol[0]))
                    {
                        // The right operand is on top of the stack, so it is popped before the
                        // left one.
                        TreeNode right = nodeStack.Pop();
                        TreeNode left = nodeStack.Pop();
                        char op = operatorStack.Pop();
                        TreeNode newNode = new TreeNode() { Value = op.ToString(), Right = right, Left = left };
                        nodeStack.Push(newNode);
                    }
                    operatorStack.Push(symbol[0]);
                    continue;
                }
                // 如果token是一个左括号
                if (symbol[0] == '(')
                {
                    operatorStack.Push(symbol[0]);
                    continue;
                }
                // 如果token是一个右括号
                if (symbol[0] == ')')
                {
                    // Reduces everything back to the matching "(", which is then popped and
                    // discarded.
                    while (operatorStack.Count > 0 && operatorStack.Peek() != '(')
                    {
                        TreeNode right = nodeStack.Pop();
                        TreeNode left = nodeStack.Pop();
                        char op = operatorStack.Pop();
                        TreeNode newNode = new TreeNode() { Value = op.ToString(), Right = right, Left = left };
                        nodeStack.Push(newNode);
                    }
                    // 弹出左括号
                    operatorStack.Pop();
                    continue;
                }
                // 否则token是一个操作数 (数值/品种)
                nodeStack.Push(new TreeNode() { Value = symbol });
            }
            // Applies the operators left on the stack after the last token.
            while (operatorStack.Count > 0)
            {
                TreeNode right = nodeStack.Pop();
                TreeNode left = nodeStack.Pop();
                char op = operatorStack.Pop();
                TreeNode newNode = new TreeNode() { Value = op.ToString(), Right = right, Left = left };
                nodeStack.Push(newNode);
            }
            // The single remaining node is the root. Empty input or too few operands make a Pop on
            // an empty stack throw InvalidOperationException.
            return nodeStack.Pop();
        }

        /// <summary>
        /// 根据前缀表达式构造表达式树
        /// </summary>
        /// <param name="prefixExpression">前缀表达式</param>
        /// <param name="splitChar">表达式分隔符</param>
        /// <returns>表达式树</returns>
        public static TreeNode ParseExpressionByPrefix(string prefixExpression, char splitChar = '|')
        {
            //这样就将分割后的数据存储到tokens数组中
            string[] tokens = prefixExpression.Split(splitChar);
            //pos用于指示当前要构建的token的位置
            int pos = 0;
            // pos is shared by reference across the recursion, so each call consumes exactly the
            // tokens its subtree needs.
            return BuildTree(tokens, ref pos);
        }

        /// <summary>
        /// 先序遍历
        /// </summary>
        /// <param name="node">表达式根结点</param>
        /// <param name="resultList">遍历结果</param>
        public static void GetPrefixOrder(TreeNode node, List<string> resultList)
        {
            if (node == null)
            {
                return;
            }
            // Visits the node, then the left subtree, then the right. The tree for "a * ( b + c )"
            // yields *, a, +, b, c.
            resultList.Add(node.Value);
            GetPrefixOrder(node.Left, resultList);
            GetPrefixOrder(node.Right, resultList);
        }

        /// <summary>
        /// 操作符判断
        /// </summary>
        /// <param name="c">运算符</param>
        /// <returns>是否是操作符</returns>
        public static bool IsOperator(string c)
        {
            // Matches the exact string only, so "-2" counts as an operand.
            return c == "+" || c == "-" || c == "*" || c == "/";
        }

        /// <summary>
        /// 判断是否括号
        /// </summary>
        /// <param name="c">待判断字符</param>
        /// <returns>是否符号</returns>
        public static bool IsBracket(string c)
        {
            return c == "(" || c == ")";
        }

        /// <summary>
        /// 构建表达式树
        /// </summary>
        /// <param name="tokens">前缀表达式数组</param>
        /// <param name="index">当前需要构建的token的位置</param>
        /// <returns>表达式树节点</returns>
        private static TreeNode BuildTree(string[] tokens, ref int index)
        {
            // Running out of tokens gives a null child instead of an exception, and tokens left
            // over after a complete tree are ignored.
            if (index >= tokens.Length)
            {
                return null;
            }
            // 取token后，index指针后移
            TreeNode node = new TreeNode() { Value = tokens[index++].ToString() };
            // Only operator tokens take two children; every other token is a leaf.
            if (IsOperator(node.Value))
            {
                node.Left = BuildTree(tokens, ref index);
                node.Right = BuildTree(tokens, ref index);
            }
            return node;
        }

        /// <summary>
        /// 获取运算符优先级；数字越小优先级越小
        /// </summary>
        /// <param name="op">运算符</param>
        /// <returns>运算符优先级</returns>
        private static int GetPrecedence(char op)
        {
            switch (op)
            {
                case '+':
                case '-':
                    return 1;
                case '*':
                case '/':
                    return 2;
                // Brackets and any other character get 0, which is why a stacked "(" halts the
                // popping in ParseExpressionByInfix.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 前缀表达式转中缀表达式
        /// </summary>
        /// <param name="prefixArr"></param>
        /// <returns></returns>
        public static List<string> PrefixToInfix(List<string> prefixArr)
        {
            Stack<string> stack = new Stack<string>();
            // 从右至左扫描
            for (int i = prefixArr.Count - 1; i >= 0; i--)
            {
                // 将操作数压入栈
                var token = prefixArr[i];
                // Because the scan runs right to left, operands wait on the stack, and the first
                // one popped for an operator is its left operand.
                if (!IsOperator(token))
                {
                    stack.Push(token);
                    continue;
                }
                // 弹出栈顶两个操作数，比如（操作符,10）(品种1,1)
                var operand1 = stack.Pop();
                // An operator without two operands on the stack throws InvalidOperationException
                // here.
                var operand2 = stack.Pop();
                string result;
                // 运算符在前面则options放在最前面
                // 如果操作符是左侧优先的运算，比如 1 * (a + b),则需要手动加上括号换为中缀
                if (token.IndexOf('*') >= 0 || token.IndexOf('/') >= 0)
                {
                    // 操作数是否需要加括号，添加括号逻辑如下：
                    // 1. 操作数括号外含有+-，需要加括号
                    // 2. 除号右侧的操作数括号外含有任何操作符，需要加括号，比如 a / (b * c)
                    // operand1是左侧操作数，operand2是右侧操作数
                    if (IsNeedBracket(operand1, GetPrecedence('*')))
                    {
                        // Spaces separate the brackets so that the final split makes them tokens
                        // of their own.
                        operand1 = $"({_whiteSpace}{operand1}{_whiteSpace})";
                    }
                    // For "/" the threshold is 3, so any operator outside brackets in the right
                    // operand forces brackets, as in a / ( b * c ). For "*" only + and - do.
                    if (IsNeedBracket(operand2, token == "/" ? GetPrecedence('*') + 1 : GetPrecedence('*')))
                    {
                        operand2 = $"({_whiteSpace}{operand2}{_whiteSpace})";
                    }
                    result = $"{operand1}{_whiteSpace}{token}{_whiteSpace}{operand2}";
                }
                else
                {
                    // 减号右侧的操作数括号外含有+-，需要加括号，比如 a - (b + c)
                    if (token == "-" && IsNeedBracket(operand2, GetPrecedence('-') + 1))
                    {
                        operand2 = $"({_whiteSpace}{operand2}{_whiteSpace})";
                    }
                    // Only "-" brackets its right side. "+" never brackets either operand, since
                    // no operator binds more loosely.
                    result = $"{operand1}{_whiteSpace}{token}{_whiteSpace}{operand2}";
                }
                // 将新生成的字符串重新入栈
                stack.Push(result);
            }
            var expStr = stack.Pop();
            // For example, prefix -, a, +, b, c first builds "b + c", then brackets it as the
            // right side of "-", giving the tokens a, -, (, b, +, c, ).
            var tokens = expStr.Split(_whiteSpace).ToList();
            return tokens;
        }

        /// <summary>
        /// 对运算数是否需要添加括号：
        /// 括号外存在优先级低于 minPrecedence 的操作符时需要加括号
        /// </summary>
        /// <param name="operand1"></param>
        /// <param name="minPrecedence"></param>
        /// <returns></returns>
        private static bool IsNeedBracket(string operand1, int minPrecedence)
        {
            // Relies on the single-space separation that PrefixToInfix produces.
            var expTokens = operand1.Split(' ');
            // 括号深度，只看括号外的操作符
            int depth = 0;
            foreach (var token in expTokens)
            {
                if (token == "(")
                {
                    depth++;
                }
                else if (token == ")")
                {
                    depth--;
                }
                else if (depth == 0 && IsOperator(token) && GetPrecedence(token[0]) < minPrecedence)
                {
                    // The operator sits outside all brackets and binds more loosely than
                    // minPrecedence allows.
                    return true;
                }
            }
            return false;
        }
    }
}
