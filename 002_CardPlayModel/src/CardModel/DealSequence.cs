/*
 * Holds an ordered list of deal actions and, being an IDealAction itself, can nest inside another
 * sequence. The script constructor splits the text on ';' into numbered steps and each step on ','
 * into card actions built by DealCardAction.Parse. Each card action is tagged with its step and
 * target, and each step becomes a child sequence. Execute makes one pass, drops every action that
 * reports true and keeps the others for a later call. It returns true once nothing is left.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace CardPlay.Model.CardModel
{
	public class DealSequence : IDealAction
	{
        public static class Delimiter
        {
            public const char CompoundAction = ';';
            public const char Step = ',';
        }
        
        public static char[] Delimiters
        {
            // A new array is built on each access, so a caller that changes it affects no one
            // else.
            get { return new[] {Delimiter.CompoundAction, Delimiter.Step }; }
        }
        
        private readonly List<IDealAction> _script = new List<IDealAction>();

        public DealSequence()
        {
        }

        public DealSequence(IEnumerable<IDealAction> actions)
        {
            Guard.Against<ArgumentNullException>(actions == null, "actions");

            _script.AddRange(actions);
        }
        
        public DealSequence(string target, string script)
        {
            Guard.Against<ArgumentNullException>(target == null, "target");
            
            // Steps count every piece, empty ones too. "a;;b" gives steps 0, 1 and 2, and step 1
            // becomes an empty sequence that completes at once.
            uint step = 0;
            // Parse script into pairs, by step, then add in order.
            foreach (string compoundAction in script.Split(Delimiter.CompoundAction))
            {
                Add(ParseInstruction(step++, target, compoundAction));
            }
        }
        
        public void Add(IDealAction action)
        {
            // Null actions are skipped, so the list never holds null.
            if (action != null)
            {
                _script.Add(action);
            }
        }
        
        public bool Execute(IDealContext context)
        {
            int index = 0;
            // The index moves on only past actions that report false. A removed action shifts the
            // next one into the same slot, so each action is tried once per call.
            while(index < _script.Count)
            {
                if (_script[index].Execute(context))
                {
                    _script.RemoveAt(index);
                }
                else
                {
                    ++index;
                }
            }
            return _script.Count == 0;
        }

        private static IDealAction ParseInstruction(uint step, string target, string compoundInstruction)
        {
            // Empty entries are dropped, so "a,,b" yields two actions and a trailing comma adds
            // none.
            string[] instructions = compoundInstruction.Split(new[] { Delimiter.Step }, StringSplitOptions.RemoveEmptyEntries);
            var sequence = new DealSequence();
            foreach (var action in instructions.Select(DealCardAction.Parse))
            {
                action.Step = step;
                action.Target = target;
                sequence.Add(action);
            }
            return sequence;
        }
	}
}
