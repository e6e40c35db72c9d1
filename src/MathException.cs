/*
 * Exception thrown for invalid distribution parameters or probabilities.
 */
using System;

namespace BaseStatistic
{
    public class MathException : ApplicationException
    {
        public MathException(string msg):base(msg)
        {
            
        }
        
    }
}
