/*
 * Currency and gold kinds, numbered from one, so zero matches no member.
 */
namespace Exchanger.Types {
    internal enum CType {
        
        Dollar = 1,
        
        Euro = 2,
        
        Ruble = 3,
        
        Hryvnia = 4,
        
        BelarusianRuble = 5,
        
        Yen = 6,
        
        Gold = 7,
    }
}
