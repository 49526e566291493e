/*
 * Deals cards one per pile to every pile matching TargetPattern, which is tableau by default. The
 * cards are taken from Location and its index goes downward. The composite action is built on
 * first Execute or Reverse and then reused, so TargetPattern and pile sizes are read only at that
 * time.
 */
using System;
using System.Linq;
using CardPlay.Model.ActionModel;
using CardPlay.Model.CardModel;

namespace CardPlay.Model.GameModel.Actions
{
    public class DealOutTableauAction : GameAction
    {
        private ComplexAction _action;

        public DealOutTableauAction(CardGame cardGame, PartLocation location)
            : base(cardGame, location)
        {
            TargetPattern = CardGame.AnyTableau;
        }

        public string TargetPattern { get; set; }

        protected override void OnExecute()
        {
            Action.Execute();
        }

        protected override void OnReverse()
        {
            Action.Reverse();
        }

        private IAction Action
        {
            get
            {
                if (_action == null)
                {
                    _action = new ComplexAction();
                    // flipAt is a copy of the struct, so lowering its index leaves Location
                    // unchanged.
                    PartLocation flipAt = Location;
                    // Using the pile's count as the index places each dealt card on top of that
                    // target.
                    foreach (PartLocation moveTo in from target in CardGame.PilesNamed(TargetPattern) 
                                                    select new PartLocation(target.Name,target.Count))
                    {
                        // Flip first, move second;
                        _action.Add(new FlipCardAction(CardGame, flipAt));
                        _action.Add(new MoveCardAction(CardGame, flipAt, moveTo));
                        // Dealing stops once the source index passes 0. With Location.Index 2 and
                        // five targets, only three cards are dealt.
                        if (--flipAt.Index < 0)
                        {
                            break;
                        }
                    }
                }
                return _action;
            }
        }
    }
}
