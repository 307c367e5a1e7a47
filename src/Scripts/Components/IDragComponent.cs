// marker of the dragged tools
public interface IDragComponent
{
}
