/*
 * Groups four Action fields, named for Unity frame callbacks, that callers assign and invoke.
 */
using System;

namespace Talmenix.Flowers
{
    public class UpdateDelegate
    {
        public Action InUpdateDelegate;
        public Action InLaterUpdateDelegate;
        public Action InFixedUpdateDelegate;
        public Action InOnAnimatorMoveDelegate;
    }
}
