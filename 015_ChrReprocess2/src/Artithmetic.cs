/*
 * Names operation kinds; None is -1, so Addition numbers from zero.
 */
namespace ChrReprocess2
{
    public enum Artithmetic 
    { 
        None = -1,
        Addition, 
        Subtraction, 
        Multiplication, 
        Division,
        Apend,
        FirstDerivative,
        SecoundDerivative
    };
}
